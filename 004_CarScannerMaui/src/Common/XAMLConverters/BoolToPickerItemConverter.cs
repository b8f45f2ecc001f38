/*
 * Returns a picker index for a bool: 0 for true, and 1 for false, null or non-bool values. On each
 * call it rebuilds a shared list of three localized labels, which the static Items and the
 * instance ItemsS properties both expose.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CarScannerMaui.Common.XAMLConverters
{
#nullable disable
    public class BoolToPickerItemConverter : Microsoft.Maui.Controls.IValueConverter
    {
        /// <summary>
        /// The list is static, so every instance shares it; it stays null until Convert first runs,
        /// and each call replaces it with a new list.
        /// </summary>
        private static List<string> _Items;
        public static List<string> Items
        {
            get
            {
                return _Items;
            }
        }
        public List<string> ItemsS
        {
            get
            {
                return _Items;
            }
        }
		
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            _Items = new List<string>();
            _Items.Add(Shared.Localization.Get("_DashboardItems_Golden"));
            _Items.Add(Shared.Localization.Get("Silver"));
            _Items.Add(Shared.Localization.Get("Custom"));

            var val = value is bool v && v;

            return val ? 0 : 1;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
