/*
 * About and info page. The constructor builds the header text from the app name, the build
 * flavour, the device name and the app version, shows the template database and build versions,
 * and binds to the shared settings from SharedSettingsRepo.CreateOrLoad. On navigation it
 * subscribes to LoadAds so the ads button text follows changes. Most handlers only navigate
 * through AppShell to a constant path. Data deletion removes the history folder depth-first while
 * a spinner runs and the button is disabled, then reports the outcome in an alert.
 */
using CarScannerMaui.Localizations;
using Syncfusion.Maui.Toolkit.EffectsView;
using System.Diagnostics.CodeAnalysis;
using System.Timers;

namespace CarScannerMaui.Settings.SettingsPages {
  public partial class SettingsInfo : ContentPage {
    public SettingsInfo() {
      // Required
      InitializeComponent();

      btnCarScannerInfo.Text = AppResources.AppFullName;
      profilesDBVersion.Text = $"v{CarScannerMaui.Database.TemplatesDB.LatestVersion}";

      var appContext = SharedSettingsRepo.CreateOrLoad();

      // Text becomes AppFullName, a new line, "Debug" or "Release (3.x)", then ": " with the
      // device name and app version.
      btnCarScannerInfo.Text += appContext.IsDebug ? $"{Environment.NewLine}Debug" : $"{Environment.NewLine}Release (3.x)";
      btnCarScannerInfo.Text += $": {DeviceInfo.Current.Name} {appContext.AppVersion}";

      btniOSTermsOfUse.IsVisible = DeviceInfo.Platform == DevicePlatform.iOS;
      labelBuild.Text = $"{appContext.BuildVersion}";

      // The ads button is enabled only when Google ads are activated, and only then does its text
      // show the current setting.
      adsSettingsButton.IsEnabled = AdMob.GoogleAdsActivated;
      if (adsSettingsButton.IsEnabled) {
        adsSettingsButton.Text = $"{AppResources.LoadAds}: {appContext!.IsEnabledAds.ToEnabled()}";
      }

      this.BindingContext = appContext;
    }

    protected override void OnNavigatedTo(NavigatedToEventArgs args) {
      this.ApplyChangesTo((sharedSettings) => {
        sharedSettings.LoadAds += OnLoadAdsChanged;
        return Task.CompletedTask;
      });
    }

    /// <summary>
    /// The sender is read as the new bool value, not as the raising object; any other sender type
    /// throws InvalidCastException.
    /// </summary>
    void OnLoadAdsChanged(object? sender, EventArgs e) => adsSettingsButton.Text = $"{AppResources.LoadAds}: {((bool)sender!).ToEnabled()}";

    #region Event Handlers
    private void btnCarScannerInfo_Tapped(object sender, EventArgs e) {
      this.AppShell(Constants.SettingAboutProgPath);
    }

    private void adsSettingsButton_Tapped(object sender, EventArgs e) {
      this.AppShell(Constants.SettingEnableAdsPath);
    }

    private void btniOSTermsOfUse_Tapped(object sender, EventArgs e) {
      this.AppShell(Constants.SettingEnable_iOS_AppTermsOfUsePath);
    }

    private async void btnDataDeletion_Tapped(object sender, EventArgs e) {
      // The finally block turns the spinner and the button back on whichever way the try ends,
      // including the early return.
      activityFrame.IsRunning = true;
      btnDataDeletion.IsEnabled = false;

      string historyPath = Path.Combine(Constants.DataPath, HistoricalCyclicPollIds.HistoryFolderName);
      string? textMessage = null;

      try {
        // A missing history folder is reported as DataNotFound, not treated as an error.
        if (!Directory.Exists(historyPath)) {
          textMessage = AppResources.DataNotFound;
        } else {
          RecursiveDelete(historyPath);
          textMessage = AppResources.HistoricalDataDeletedMsg;
        }
      } catch (Exception ex) {
        // Cancellation and access denial return with textMessage still null, so the finally block
        // shows no alert but still resets the controls.
        if (ex is OperationCanceledException or UnauthorizedAccessException) {
          return;
        }
        
        // Any other exception shows HistoricalDataDeletedMsg with the exception message on the
        // next line.
        textMessage = AppResources.HistoricalDataDeletedMsg + Environment.NewLine + ex.Message;
      } finally {
        if (textMessage != null) {
          await Shell.Current.DisplayAlert(DisplayMessages.Info, textMessage, AppResources.Back);
        }

        activityFrame.IsRunning = false;
        btnDataDeletion.IsEnabled = true;
      }
    }

    /// <summary>
    /// Deletes depth-first: subfolders, then files, then the folder itself. The parameterless
    /// DirectoryInfo.Delete() throws on a non-empty directory, so this order is required.
    /// </summary>
    private static void RecursiveDelete(string baseDir) {
      // A missing folder is skipped silently, so a race with another deletion does not throw here.
      if (!Directory.Exists(baseDir)) {
        return;
      }

      DirectoryInfo baseDirInfo = new(baseDir);

      foreach (var childDir in baseDirInfo.GetDirectories()) {
        RecursiveDelete(childDir.FullName);
      }

      var files = baseDirInfo.GetFiles();
      foreach (var file in files) {
        file.Delete();
      }

      baseDirInfo.Delete();
    }

    private void btnPrivacyPolicy_Tapped(object sender, EventArgs e) {
      this.AppShell(Constants.PrivacyPolicyPath);
    }

    private void btnDriveCycleStatisticsMigration_Tapped(object sender, EventArgs e) {
      this.AppShell(Constants.DriveCycleStatisticsMigrationPath);
    }

    private void ImageTapGestureRecognizer_Tapped(object sender, TappedEventArgs e) {
    }

    private void btnOldGarageMigration_Tapped(object sender, EventArgs e) {
      this.AppShell(Constants.GarageMigrationPath);
    }
    #endregion
  }
}
