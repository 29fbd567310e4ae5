// Stand-in for MvvmCross's IMvxValueConverter (Cirrious.CrossCore.Converters): converts a bound value both ways.
using System;
using System.Globalization;

namespace Cirrious.CrossCore.Converters
{
    public interface IMvxValueConverter
    {
        object Convert(object value, Type targetType, object parameter, CultureInfo culture);

        object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture);
    }
}
