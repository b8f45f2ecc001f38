using Microsoft.Maui.Handlers;
using CarScannerMaui.Controls;

namespace CarScannerMaui.Droid.Handlers
{
    /// <summary>
    /// The picker's handler: a CustomPicker's OpenDropDown() asks it, through the "OpenDropDown"
    /// command, to open the list of items (as tapping the picker does).
    /// </summary>
    public class CustomPickerHandler : PickerHandler
    {
        public static readonly CommandMapper<IPicker, CustomPickerHandler> CustomCommandMapper = new(CommandMapper)
        {
            [nameof(CustomPicker.OpenDropDown)] = MapOpenDropDown,
        };

        /// <summary>Raised when the drop-down is asked to open.</summary>
        public event EventHandler DropDownOpened;

        public CustomPickerHandler() : base(Mapper, CustomCommandMapper)
        {
        }

        private static void MapOpenDropDown(CustomPickerHandler handler, IPicker picker, object arg)
        {
            if (picker is Picker { IsEnabled: true } view)
            {
                view.Focus();
                handler.DropDownOpened?.Invoke(handler, EventArgs.Empty);
            }
        }
    }

    /// <summary>The entry's handler: a CustomEntry keeps the platform's plain (borderless) entry look on Android.</summary>
    public class CustomEntryHandler : EntryHandler
    {
        public CustomEntryHandler() : base(Mapper, CommandMapper)
        {
        }
    }
}
