/*
 * Edits one PID's display overrides: ApplyQueryAttributes takes the PID from the navigation query,
 * fills the role, name, unit and ABRP pickers from its current settings and stores it in Pid,
 * which OnNavigatedTo then reads to hide the ABRP picker.
 */
using System.Collections;
using CarScannerMaui.Controls;
using CarScannerMaui.OBD2.PIDS;
using CarScannerMaui.Timer;
using Maui.ColorPicker;
using Microsoft.Maui.Graphics;

namespace CarScannerMaui.Settings.SettingsPages
{
    public partial class SettingsPidOverridePage : ContentPagePlus, IQueryAttributable
    {
        public IPID Pid { get; private set; }

        public SettingsPidOverridePage()
        {
            InitializeComponent();
            BindingContext = this;
        }

        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            base.OnNavigatedTo(args);

            // This reads Pid, so it depends on ApplyQueryAttributes having stored a PID first.
            if (!Pid.IsStandardAbrpPid)
            {
                pickerAbrpRole.IsVisible = false;
                pickerAbrpRole.InputTransparent = true;
            }
        }

        public void ApplyQueryAttributes(IDictionary<string,object> query)
        {
            // A missing "Pid" key or a value that is not an IPID returns at once, leaving the
            // controls and Pid as they were.
            if (query.TryGetValue("Pid", out var o) == false
                || o is not IPID pid) return;

            pickerRole.SelectedIndex = (int)pid.Role;
            // VIN, Fault and Workshop roles stay shown but the picker ignores input.
            pickerRole.InputTransparent = pid.Role is PidRole.VIN or PidRole.Fault or PidRole.Workshop;
        
            tbCustomName.Text = pid.CurrentSettings()?.CustomName;
            tbCustomShortName.Text = pid.CurrentSettings()?.CustomShortName;

            // Units are offered only for PIDs with a Category and a service other than ESOTERIC;
            // otherwise the panel is dimmed to 0.3 opacity.
            if (pid.Category != null && pid.Service != PIDSERVICE.ESOTERIC)
            {
                pickerUnits.IsVisible = true;
                panelUnits.InputTransparent = false;
                panelUnits.Opacity = 1f;
                pickerUnits.Items.Clear();
                foreach (UnitInfo ui in pid.AllowedUnits)
                {
                    pickerUnits.Items.Add(ui.ToString());
                }

                // With no current settings the unit index falls back to 0.
                pickerUnits.SelectedIndex = (int)(pid.CurrentSettings()?.Unit ?? 0);
            }
            else
            {
                pickerUnits.IsVisible = false;
                panelUnits.InputTransparent = true;
                panelUnits.Opacity = 0.3f;
            }
            
            pickerAbrpRole.SelectedIndex = (int)(pid.CurrentSettings()?.AbrpRole ?? 0);

            Pid = pid;
        }
    }
}
