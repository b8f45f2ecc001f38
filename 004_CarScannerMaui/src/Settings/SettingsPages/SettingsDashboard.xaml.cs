/*
 * Lets the user pick a dashboard theme and background image and shows a live preview of how the
 * dashboard items will be laid out. The constructor loads the theme picker and selects the stored
 * theme. While the page is the navigation target, it listens for SharedSettings property changes
 * and rebuilds the preview when a dashboard-related one changes, and it stops listening when
 * navigated away. Button handlers write SharedSettings (theme, image path, backup, restore,
 * factory reset) and then refresh the reset-image button and the preview.
 */
using CarScannerMaui.Dashboard;
using CommunityToolkit.Maui.Converters;
using CarScannerMaui.Classes;
using CommunityToolkit.Maui.Storage;
using Newtonsoft.Json;
using CommunityToolkit.Maui.Views;
using System.Text.Json;
using AppLogger = CarScannerMaui.Common.Services.Logging.AppLogger;

namespace CarScannerMaui.Settings.SettingsPages
{
  public partial class SettingsDashboard : ContentPage
{
    public SettingsDashboard()
    {
        InitializeComponent();
        // Enum.GetValues lists every declared theme in declaration order, and the stored theme is
        // selected afterwards so the picker opens on the saved choice.
        pickerDashboardThemes.ItemsSource = Enum.GetValues<DashboardThemes>();
        pickerDashboardThemes.SelectedItem = SharedSettings.CurrentDashboardTheme;
        UpdateResetImageVisibility();
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        // This subscription is paired with the removal in OnNavigatedFrom, so each visit holds
        // exactly one handler; without the removal every revisit would add another and rebuild the
        // preview once per handler.
        SharedSettings.Instance.PropertyChanged += SharedSettings_PropertyChanged;
        BuildPreview();
    }

    private void SharedSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        // Property names are matched as literal strings, so renaming one of these settings would
        // silently stop the preview refreshing for it; any other property is ignored.
        switch (e.PropertyName)
        {
            case "BackgroundImagePath":
            case "DashboardTransparency":
            case "DashboardPicFillMode":
            case "DashboardItemsPerRow":
            case "DashboardItemAspectRatio":
            case "DashboardItemTransparency":
            case "DashboardThemeBackgroundImageClear":
            case "DashboardNormalColor":
            case "DashboardMediumColor":
            case "DashboardCriticalColor":
                BuildPreview();
                break;
        }
    }

    protected override void OnNavigatedFrom(NavigatedFromEventArgs args)
    {
        SharedSettings.Instance.PropertyChanged -= SharedSettings_PropertyChanged;
    }
    /// ------------------------------------------------
    /// <summary>
    /// uses the app themes, shared settings etc to build the
    /// preview page
    /// </summary>
    private void BuildPreview()
    {
        // Returns without touching the preview when the grid field is null.
        if (previewGrid == null)
            return;

        // Determine selected theme
        DashboardThemes theme = (DashboardThemes)pickerDashboardThemes.SelectedItem;

        // A - Apply background color to the whole grid
        previewGrid.BackgroundColor = theme.backgroundColorDefaultTheme;

        // B - Apply background image if it exists
        if (!string.IsNullOrEmpty(SharedSettings.BackgroundImagePath))
        {
            // A stored path whose file no longer exists clears the image instead of handing a
            // missing file to ImageSource.
            if (File.Exists(SharedSettings.BackgroundImagePath))
            {
                previewImageBackgroudPic.Source =
                    ImageSource.FromFile(SharedSettings.BackgroundImagePath);
            }
            else
            {
                previewImageBackgroudPic.Source = null;
            }
        }
        else
        {
            previewImageBackgroudPic.Source = null;
        }

        // C - Apply transparency to background image
        previewImageBackgroudPic.Opacity =
            SharedSettings.DashboardTransparency;

        // D - Apply fill mode to background image
        switch (SharedSettings.DashboardPicFillMode)
        {
            // Fill mode 0 fits the whole image inside the area, 1 fills it and crops, 2 stretches
            // without keeping the ratio; any other value leaves the previous Aspect in place.
            case 0:
                previewImageBackgroudPic.Aspect = Aspect.AspectFit;
                break;

            case 1:
                previewImageBackgroudPic.Aspect = Aspect.AspectFill;
                break;

            case 2:
                previewImageBackgroudPic.Aspect = Aspect.Fill;
                break;
        }

        // E - Only update dashboard when not in "nodisplay" mode
        if (SharedSettings.DashboardItemsPerRow != -1)
        {
            // Items split the background image's current rendered width evenly; for example a
            // width of 360 with 3 items per row gives 120 wide, and an aspect ratio of 0.75 makes
            // them 90 high.
            double usableScreenWidth =
                previewImageBackgroudPic.Width;

            // F - Calculate item width (without spacing)
            double itemWidth =
                usableScreenWidth / SharedSettings.DashboardItemsPerRow;

            double itemHeight = itemWidth * SharedSettings.DashboardItemAspectRatio;

            // G - Apply to all preview dash items
            foreach (var child in previewDashItems.Children)
            {
                // Only Border children are resized; other child types keep their size.
                if (child is Border dashItem)
                {
                    dashItem.WidthRequest = itemWidth;
                    dashItem.HeightRequest = itemHeight;
                }
            }
        }
    }

    private void btnApplyDashboardTheme_Tapped(object sender, EventArgs e)
    {
        // get selected theme
        DashboardThemes theme = (DashboardThemes)pickerDashboardThemes.SelectedItem;

        // assign it to sharedSettings
        SharedSettings.CurrentDashboardTheme = theme;

        // then update preview
        BuildPreview();
    }

    private void btnPickBackgroundImage_Tapped(object sender, EventArgs e)
    {
        // The callback runs once the picker returns, and a null result leaves every setting
        // unchanged.
        CarScannerMaui.Classes.FilePickerHelper.GetFile(
            async (result) =>
            {
                if (result == null)
                    return;

                // Only update preview if not an interface theme
                DashboardThemes selectedTheme = (DashboardThemes)pickerDashboardThemes.SelectedItem;

                // With an interface theme selected, only an alert is shown and no image path is
                // stored.
                if (selectedTheme.isInterfaceTheme)
                {
                    await DisplayAlertAsync(
                        CarScannerMaui.Localization.ConstantsResourcesManager.interface_theme_applied,
                        CarScannerMaui.Localization.ConstantsResourcesManager.interface_theme_image_not_applied,
                        CarScannerMaui.Localization.ConstantsResourcesManager.OK);
                    return;
                }

                // Copy to Assets
                var filePath = CarScannerMaui.Classes.FilePickerHelper.CopyFileToAssets(result);
                // The path returned by the copy helper, not the picked file's own path, is stored
                // and shown in the preview.
                SharedSettings.BackgroundImagePath = filePath;

                // Update preview
                previewImageBackgroudPic.Source =
                    ImageSource.FromFile(filePath);

                UpdateResetImageVisibility();
            },
            type: CarScannerMaui.Classes.FilePickerHelper.Images
        );
    }
    /// ------------------------------------------------
    /// <summary>
    /// Updates visibility of "Reset Image" button
    /// depending on current theme state
    /// </summary>
    private void UpdateResetImageVisibility()
    {
        if (btnResetImage == null)
            return;

        // Visibility depends only on this flag, not on whether an image path is set: the button is
        // hidden when it is true and shown otherwise.
        if (SharedSettings.DashboardThemeBackgroundImageClear)
        {
            btnResetImage.IsVisible = false;
            return;
        }

       
        btnResetImage.IsVisible = true;
    }

    private void btnResetImage_Tapped(object sender, EventArgs e)
    {
        // An empty path makes BuildPreview take its empty-string branch and clear the preview
        // image.
        SharedSettings.BackgroundImagePath = string.Empty;
        UpdateResetImageVisibility();
        BuildPreview();
    }

    private void btnBackup_Tapped(object sender, EventArgs e)
    {
        // Backup only writes the configuration, so the page is not refreshed.
        SharedSettings.SaveDashboardConfigToJson();
    }

    private void btnRestore_Tapped(object sender, EventArgs e)
    {
        // Restored settings may differ from the current ones, so button visibility and the preview
        // are recomputed; the factory reset below does the same.
        SharedSettings.LoadDashboardConfigFromJson();
        UpdateResetImageVisibility();
        BuildPreview();
    }

    private  void btnResetDashboard_Tapped(object sender, EventArgs e)
    {
        SharedSettings.ResetFactoryDashboard();
        UpdateResetImageVisibility();
        BuildPreview();
    }
}
}
