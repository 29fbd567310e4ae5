/*
 * Turns a bound value into styled Android text in which URL-like runs become clickable links
 * handled by PostsUrlClickListener. Convert wraps each match of ReUrl in an anchor tag and parses
 * the result with Html.FromHtml. It then swaps every resulting URLSpan for the listener span.
 * ConvertBack returns null, so the binding only works one way.
 */
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using Android.Text;
using Android.Text.Style;
using Cirrious.CrossCore.Converters;
using Client.UI.Android.Customization;
using Java.Lang;
using Exception = System.Exception;
using String = System.String;

namespace Client.UI.Android.Classes.Converters
{
    public class FromHtmlValueConverter : IMvxValueConverter
    {
        private static readonly string ReUrl = "((www\\.|(http|https|pelteno|azbundle|file|mailto)\\:(\\/\\/)?)[a-zA-Zа-яА-Я0-9_\\/&#95;:@=.+?!,##%&~-]*[^.|\\'|\\# |!|\\(|?|,| |>|<|;|\\)])";

        /// <summary>
        /// Start, end and flags are read before RemoveSpan because a removed span no longer has a
        /// position. The new span takes exactly the same range and flags.
        /// </summary>
        private void MakeLinkClickable(SpannableStringBuilder stringBuilder, URLSpan urlSpan)
        {
            var start = stringBuilder.GetSpanStart(urlSpan);
            var end = stringBuilder.GetSpanEnd(urlSpan);
            var flags = stringBuilder.GetSpanFlags(urlSpan);
            var clickable = new PostsUrlClickListener(urlSpan);
            stringBuilder.SetSpan(clickable, start, end, flags);
            stringBuilder.RemoveSpan(urlSpan);
        }


        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
           
                string text = value?.ToString() ?? string.Empty;
                text = Regex.Replace(text, ReUrl, "<a href='$1'>$1</a>");


                var messageSpanned = Html.FromHtml(text);
                var stringBuilder = new SpannableStringBuilder(messageSpanned);
                var urls = stringBuilder.GetSpans(0, messageSpanned.Length(), Class.FromType(typeof (URLSpan)));
                foreach (Java.Lang.Object url in urls)
                {
                    var urlSpan = (URLSpan)url;
                    MakeLinkClickable(stringBuilder, urlSpan);
                }
                return stringBuilder;
           
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
