/*
 * Garage page that edits a GarageModel held as BindingContext. The model is set through Model, or
 * created in ContentPage_Loaded when absent. Handlers add, rename, delete and select cars, and
 * each successful change ends with model.Save(). After loading, adding or deleting, CurrentCar is
 * reset to Cars at the index returned by CorrectCarSelection. A long press highlights one check
 * box at a time and restores the colour of the one highlighted before.
 */
using CarScannerMaui.Controls;
using CarScannerMaui.Garage;
using CarScannerMaui.Localizations;

namespace CarScannerMaui.Settings.SettingsPages {
  public partial class SettingsGarage : ContentPage {
    public SettingsGarage() {
      // Required
      InitializeComponent();

      btnApply.BackgroundColor = Color.FromArgb("#5c5c98");
      btnApply.Text = AppResources.Apply;
      // The lambda drops sender and args because btnAdd_Tapped takes no parameters.
      btnAdd.Clicked += (_, _) => btnAdd_Tapped();
    }

    /// <summary>
    /// Write-only. Every handler reads the model back from BindingContext and does nothing when it
    /// is not a GarageModel.
    /// </summary>
    public GarageModel Model {
      set => BindingContext = value;
    }

    #region Event Handlers
    /// <summary>
    /// The check box last highlighted by a long press and its colour before highlighting, kept as a
    /// uint so it can be restored. Both are set together on each long press.
    /// </summary>
    SettingsCheckBox? lastCheckBox;
    uint? lastCheckBoxBaseColorBRG;

    /// <summary>Adds a car with the typed name and year (this year when none); the first car becomes the selected one.</summary>
    private async void btnAdd_Tapped() {
      if (BindingContext is not GarageModel model || string.IsNullOrWhiteSpace(entryName.Text))
        return;
      // An unparsable or empty year falls back to the current year: "1998" gives 1998, while "" or
      // "abc" gives DateTime.Now.Year.
      int year = int.TryParse(entryYear.Text, out var y) ? y : DateTime.Now.Year;
      await model.AddNewCar(entryName.Text.Trim(), year);
      // The index from CorrectCarSelection must be valid for Cars; the list is non-empty here
      // because a car was just added.
      model.CurrentCar = model.Cars[await model.CorrectCarSelection()];
      model.Save();
      entryName.Text = "";
      entryYear.Text = "";
    }

    /// <summary>With the delete box checked, deletes the selected car; otherwise renames it to the typed name.</summary>
    private async void btnApply_Tapped(object sender, EventArgs e) {
      if (BindingContext is not GarageModel model)
        return;
      if (chkDeleteCar.IsChecked) {
        var message = await model.DeleteCurrentCar();
        // Guarded because indexing Cars after the last car is deleted would throw.
        if (model.Cars.Count > 0)
          model.CurrentCar = model.Cars[await model.CorrectCarSelection()];
        model.Save();
        chkDeleteCar.IsChecked = false;
        // An empty message from DeleteCurrentCar shows no toast.
        if (message.Length > 0)
          UserControls.ToastHelper.DisplayToast(message);
        return;
      }
      // Renaming needs both a car with IsSelected set and a non-blank typed name; otherwise
      // nothing changes.
      var selected = model.Cars.FirstOrDefault(c => c.IsSelected);
      if (selected is null || string.IsNullOrWhiteSpace(entryName.Text))
        return;
      selected.Name = entryName.Text.Trim();
      model.Save();
      entryName.Text = "";
    }

    void SettingsCheckBox_LongPressed(object sender, EventArgs e) {
      ArgumentNullException.ThrowIfNull(sender);

      if (sender is SettingsCheckBox settingsCheckBox) {
        if (lastCheckBox == null) {
          lastCheckBox = settingsCheckBox;
        }else{
          // The cast cannot see null here, because whenever lastCheckBox is set, the base colour
          // is stored in the same call. Long-pressing the same box twice restores its base colour
          // first, so that colour is stored again rather than the highlight.
          lastCheckBox.Color = Color.FromUint((uint)lastCheckBoxBaseColorBRG!);
          lastCheckBox.IsChecked = false;
          lastCheckBox = settingsCheckBox;
        }

        // Saved before the colour is overwritten, so the next long press can undo it.
        lastCheckBoxBaseColorBRG =settingsCheckBox.Color.ToUint();
        settingsCheckBox.Color = ((SolidColorBrush)Application.Current!.Resources["ColorPrimary"]).Color;
        settingsCheckBox.IsChecked = true;
      }
    }

    /// <summary>The tapped car becomes the selected one.</summary>
    private void SettingsRadioItem_Tapped(object sender, EventArgs e) {
      // The car comes from the tapped item's own BindingContext.
      if (BindingContext is GarageModel model && sender is BindableObject { BindingContext: MyCar car }) {
        model.CurrentCar = car;
        model.Save();
      }
    }

    private async void ContentPage_Loaded(object sender, EventArgs e) {
      if (BindingContext is not GarageModel)
        Model = new GarageModel();
      var model = (GarageModel)BindingContext;
      await model.Load();
      if (model.Cars.Count > 0)
        model.CurrentCar = model.Cars[await model.CorrectCarSelection()];
    }
    #endregion
  }
}
