using System;
using System.Globalization;
using Xamarin.Forms;

namespace XF45_iOS_ListView_Problem.converter
{
    /// <summary>
    /// Shows a row's date alone, in the short date pattern of the binding's culture.
    /// </summary>
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date ? date.ToString("d", culture) : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
