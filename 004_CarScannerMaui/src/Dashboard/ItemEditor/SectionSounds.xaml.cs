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
    /// Builds the high-alarm speech while Value sits just under SoundAlarmHigh, e.g. 100 gives
    /// 99.99. The argument is evaluated before Value is reset to 0, so the order of these steps
    /// matters.
    /// </summary>
    private void btnPlayHigh_Tapped(object sender, EventArgs e)
    {
        DashboardItemEditor? parentEditor = this.GetParentOfType<DashboardItemEditor>();
        if (parentEditor?.BindingContext is DashboardItemViewModel item)
        {
            // Temporarily set gauge value next to the alarm threshold
            item.Value = item.SoundAlarmHigh - 0.01;

            // Play the sound
            TTS.Speak(item.GetSpeechForHigherAlarm());

            // Put the gauge value back
            item.Value = 0;
        }
    }

    /// <summary>
    /// Same for the low alarm: a threshold of 10 gives 9.99, and Value then goes back to ValueMin.
    /// Nothing happens unless the parent editor is bound to a DashboardItemViewModel.
    /// </summary>
    private void btnPlayLow_Tapped(object sender, EventArgs e)
    {
        DashboardItemEditor? parentEditor = this.GetParentOfType<DashboardItemEditor>();
        if (parentEditor?.BindingContext is DashboardItemViewModel item)
        {
            // Temporarily set gauge value below the alarm threshold
            item.Value = item.SoundAlarmLow - 0.01;

            // Play the sound
            TTS.Speak(item.GetSpeechForLowerAlarm());

            // Put the gauge value back
            item.Value = item.ValueMin;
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

                    DashboardItemEditor? parentItemEditor = this.GetParentOfType<DashboardItemEditor>();
                    parentItemEditor?.OnPropertyChanged(nameof(DashboardItem));
                }
            }
        }
    }
}
