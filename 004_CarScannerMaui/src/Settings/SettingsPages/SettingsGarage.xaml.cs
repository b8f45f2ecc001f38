using CarScannerMaui.Garage;
using CarScannerMaui.Localizations;

namespace CarScannerMaui.Settings.SettingsPages {
  public partial class SettingsGarage : ContentPage {
    public SettingsGarage() {
      // Required
      InitializeComponent();

      btnApply.BackgroundColor = Color.FromArgb("#5c5c98");
      btnApply.Text = AppResources.Apply;
    }

    public GarageModel Model {
      set => BindingContext = value;
    }

    #region Event Handlers
    /// <summary>
    /// Tracks the one checkbox highlighted by long press. Its colour from before highlighting is
    /// kept in lastCheckBoxBaseColorBRG, which is assigned whenever lastCheckBox is.
    /// </summary>
    CheckBox? lastCheckBox;
    uint? lastCheckBoxBaseColorBRG;

    private void btnAdd_Tapped() {
    }

    private void btnApply_Tapped(object sender, EventArgs e) {
    }

    void SettingsCheckBox_LongPressed(object sender, EventArgs e) {
      ArgumentNullException.ThrowIfNull(sender);

      if (sender is SettingsCheckBox settingsCheckBox) {
        if (lastCheckBox == null) {
          lastCheckBox = settingsCheckBox;
        }else{
          // Restores and unchecks the previous box before switching, so only one stays
          // highlighted.
          lastCheckBox.Color = Color.FromUint((uint)lastCheckBoxBaseColorBRG!);
          lastCheckBox.IsChecked = false;
          lastCheckBox = settingsCheckBox;
        }

        // Saved before the colour is overwritten. Long-pressing the same box again restores its
        // base colour, then saves it again.
        lastCheckBoxBaseColorBRG =settingsCheckBox.Color.ToUint();
        settingsCheckBox.Color = ((SolidColorBrush)Application.Current!.Resources["ColorPrimary"]).Color;
        settingsCheckBox.IsChecked = true;
      }
    }

    private void SettingsRadioItem_Tapped(object sender, EventArgs e) {
    }

    private void ContentPage_Loaded(object sender, EventArgs e) {
    }
    #endregion
  }
}
