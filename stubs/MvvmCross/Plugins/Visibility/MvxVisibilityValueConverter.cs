// Stand-in for MvvmCross's visibility value converters (Cirrious.MvvmCross.Plugins.Visibility): a true value
// (true, not null, a non-empty text, a non-zero number) is Visible and anything else Gone; inverted, the opposite.
using System;
using System.Globalization;
using Android.Views;
using Cirrious.CrossCore.Converters;

namespace Cirrious.MvvmCross.Plugins.Visibility
{
    internal class MvxVisibilityValueConverter : IMvxValueConverter
    {
        private readonly bool _inverted;

        public MvxVisibilityValueConverter(bool inverted)
        {
            _inverted = inverted;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool visible;
            if (value == null)
                visible = false;
            else if (value is bool)
                visible = (bool) value;
            else if (value is string)
                visible = ((string) value).Length > 0;
            else if (value is IConvertible)
                visible = System.Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0;
            else
                visible = true;
            return visible != _inverted ? ViewStates.Visible : ViewStates.Gone;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((ViewStates) value == ViewStates.Visible) != _inverted;
        }
    }
}
