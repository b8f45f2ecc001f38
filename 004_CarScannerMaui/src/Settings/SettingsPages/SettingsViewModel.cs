/*
 * Wraps a PID with a selection flag that raises change notices for binding in settings lists. Also
 * declares a template selector with separate templates for editable custom PIDs and non-editable
 * ones.
 */
using CarScannerMaui.OBD2.PIDS;
using System.ComponentModel;

namespace CarScannerMaui.Settings.SettingsPages;

public class PidWithSelected : INotifyPropertyChanged
{
    private IPID pid;

    public IPID Pid 
    {
        get => pid;
        set
        {
            pid = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Pid)));
        }
    }

    private bool _Selected;
    public bool Selected 
    { 
        get => _Selected;
        set
        {
            _Selected = value;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Selected)));
        }
    }

    public PidWithSelected()
    {
    }

    public PidWithSelected(IPID pid, bool preselected = false)
    {
        Pid = pid;
        // Assigning through the properties raises PropertyChanged, but no handler can be attached
        // yet inside the constructor.
        Selected = preselected;
    }

    public event PropertyChangedEventHandler? PropertyChanged;
}

internal partial class PIDItemDataTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Setters are public so markup can assign the templates; getters stay private to the selector.
    /// </summary>
    public DataTemplate? EditableCustomPID { set; private get; }
    public DataTemplate? NonEditablePID { set; private get; }
}
