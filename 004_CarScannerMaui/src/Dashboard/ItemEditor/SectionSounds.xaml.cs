using CarScannerMaui.Controls;
using CarScannerMaui.Dashboard.Models;
using CarScannerMaui.Dashboard.ViewModels;

namespace CarScannerMaui.Dashboard.ItemEditor;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SectionSounds : ContentView
{
	public SectionSounds()
	{
		InitializeComponent();
	}

    /// <summary>
    /// Builds the high-alarm speech while the value sits just under the high threshold, e.g. 100 gives
    /// 99.99. The argument is evaluated before the value is reset to 0, so the order of these steps
    /// matters.
    /// </summary>
    private void btnPlayHigh_Tapped(object sender, EventArgs e)
    {
        DashboardItemEditorPage? parentEditor = this.GetParentOfType<DashboardItemEditorPage>();
        if (parentEditor?.BindingContext is DashboardItemViewModel item)
        {
            // Temporarily set gauge value next to the alarm threshold
            item.LastChangedFloatValue = item.SoundStartHigh - 0.01;

            // Play the sound
            TextToSpeechSupport.PlaySound(item.GetSpeechForHigherAlarm());

            // Put the gauge value back
            item.LastChangedFloatValue = 0;
        }
    }

    /// <summary>
    /// Same for the low alarm: a threshold of 10 gives 9.99, and the value then goes back to the scale's minimum.
    /// Nothing happens unless the parent editor is bound to a DashboardItemViewModel.
    /// </summary>
    private void btnPlayLow_Tapped(object sender, EventArgs e)
    {
        DashboardItemEditorPage? parentEditor = this.GetParentOfType<DashboardItemEditorPage>();
        if (parentEditor?.BindingContext is DashboardItemViewModel item)
        {
            // Temporarily set gauge value below the alarm threshold
            item.LastChangedFloatValue = item.SoundStartLow - 0.01;

            // Play the sound
            TextToSpeechSupport.PlaySound(item.GetSpeechForLowerAlarm());

            // Put the gauge value back
            item.LastChangedFloatValue = item.GaugeMinimum;
        }
    }

    private void ElementVisible_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (e.PropertyName == "IsVisible")
        {
            if (sender is ContentView cView)
            {
                if (cView.IsVisible == true)
                {
                    // If section was made visible when it wasn't previously, refresh the contents of the menu,
                    // if this would be done automatically, the whole menu would remain unresponsive for a couple second

                    DashboardItemEditorPage? parentItemEditor = this.GetParentOfType<DashboardItemEditorPage>();
                    parentItemEditor?.OnPropertyChanged(nameof(DashboardItem));
                }
            }
        }
    }
}
