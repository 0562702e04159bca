/*
 * One-way binding converter that shows a DateTime in local time; ConvertBack always throws.
 */
using System;
using System.Windows.Data;

namespace VALVIVIO.IPA.Desktop.Views.Converters
{
    public class UtcToLocalDateTimeConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast needs a boxed DateTime, so null or any other type throws.
            return ((DateTime)value).ToLocalTime();
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
