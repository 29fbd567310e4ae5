// Stand-in for Android.Text and its Style and Method namespaces: Html.FromHtml (text with <a> links
// as URLSpans), SpannableStringBuilder with its spans, ClickableSpan/URLSpan and LinkMovementMethod.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Android.Text.Style;
using Java.Lang;

namespace Android.Text
{
    /// <summary>
    /// Keeps a spannable's text in a StringBuilder and its spans as (object, start, end, flags)
    /// tuples. Html.FromHtml splits the source with regular expressions and builds such a text, and
    /// a URLSpan's click starts a view intent for its URL.
    /// </summary>
    public enum SpanTypes
    {
        InclusiveExclusive = 17,
        InclusiveInclusive = 18,
        ExclusiveExclusive = 33,
        ExclusiveInclusive = 34
    }

    public interface ISpanned : ICharSequence
    {
        Java.Lang.Object[] GetSpans(int start, int end, Class type);

        int GetSpanStart(Java.Lang.Object tag);

        int GetSpanEnd(Java.Lang.Object tag);

        SpanTypes GetSpanFlags(Java.Lang.Object tag);
    }

    public class TextChangedEventArgs : EventArgs
    {
        public TextChangedEventArgs(IEnumerable<char> text, int start, int beforeCount, int afterCount)
        {
            Text = text;
            Start = start;
            BeforeCount = beforeCount;
            AfterCount = afterCount;
        }

        public IEnumerable<char> Text { get; }

        public int Start { get; }

        public int BeforeCount { get; }

        public int AfterCount { get; }
    }

    public class SpannableStringBuilder : Java.Lang.Object, ISpanned
    {
        private readonly System.Text.StringBuilder _text = new System.Text.StringBuilder();
        private readonly List<Tuple<Java.Lang.Object, int, int, SpanTypes>> _spans = new List<Tuple<Java.Lang.Object, int, int, SpanTypes>>();

        public SpannableStringBuilder()
        {
        }

        public SpannableStringBuilder(ICharSequence text)
        {
            _text.Append(text.ToString());
            if (text is ISpanned spanned)
            {
                foreach (var span in spanned.GetSpans(0, text.Length(), Class.FromType(typeof(Java.Lang.Object))))
                {
                    SetSpan(span, spanned.GetSpanStart(span), spanned.GetSpanEnd(span), spanned.GetSpanFlags(span));
                }
            }
        }

        public SpannableStringBuilder Append(string text)
        {
            _text.Append(text);
            return this;
        }

        public int Length()
        {
            return _text.Length;
        }

        public char CharAt(int index)
        {
            return _text[index];
        }

        public Java.Lang.Object[] GetSpans(int start, int end, Class type)
        {
            return _spans.Where(s => s.Item2 <= end && s.Item3 >= start && type.IsInstance(s.Item1)).Select(s => s.Item1).ToArray();
        }

        public int GetSpanStart(Java.Lang.Object tag)
        {
            return _spans.FirstOrDefault(s => s.Item1 == tag)?.Item2 ?? -1;
        }

        public int GetSpanEnd(Java.Lang.Object tag)
        {
            return _spans.FirstOrDefault(s => s.Item1 == tag)?.Item3 ?? -1;
        }

        public SpanTypes GetSpanFlags(Java.Lang.Object tag)
        {
            return _spans.FirstOrDefault(s => s.Item1 == tag)?.Item4 ?? 0;
        }

        public void SetSpan(Java.Lang.Object what, int start, int end, SpanTypes flags)
        {
            RemoveSpan(what);
            _spans.Add(Tuple.Create(what, start, end, flags));
        }

        public void RemoveSpan(Java.Lang.Object what)
        {
            _spans.RemoveAll(s => s.Item1 == what);
        }

        public override string ToString()
        {
            return _text.ToString();
        }
    }

    public static class Html
    {
        // Text of the HTML with its whitespace collapsed, <br> and </p> as line breaks and each <a href> as a URLSpan.
        public static ISpanned FromHtml(string source)
        {
            var result = new SpannableStringBuilder();
            var linkStart = -1;
            string href = null;
            foreach (Match token in Regex.Matches(source, "<[^>]*>|[^<]+"))
            {
                var tag = Regex.Match(token.Value, "^<\\s*(/?)\\s*(\\w+)");
                if (!tag.Success)
                {
                    result.Append(Regex.Replace(WebUtility.HtmlDecode(token.Value), "\\s+", " "));
                }
                else if (tag.Groups[2].Value.ToLowerInvariant() == "a" && tag.Groups[1].Value == "")
                {
                    linkStart = result.Length();
                    href = WebUtility.HtmlDecode(Regex.Match(token.Value, "href\\s*=\\s*(['\"])(.*?)\\1").Groups[2].Value);
                }
                else if (tag.Groups[2].Value.ToLowerInvariant() == "a" && linkStart >= 0)
                {
                    result.SetSpan(new URLSpan(href), linkStart, result.Length(), SpanTypes.ExclusiveExclusive);
                    linkStart = -1;
                }
                else if (tag.Groups[2].Value.ToLowerInvariant() == "br" || token.Value.ToLowerInvariant().StartsWith("</p"))
                {
                    result.Append("\n");
                }
            }
            return result;
        }
    }
}

namespace Android.Text.Style
{
    public abstract class CharacterStyle : Java.Lang.Object
    {
    }

    public abstract class ClickableSpan : CharacterStyle
    {
        public abstract void OnClick(Android.Views.View widget);
    }

    public class URLSpan : ClickableSpan
    {
        public URLSpan(string url)
        {
            URL = url;
        }

        public string URL { get; }

        public override void OnClick(Android.Views.View widget)
        {
            widget.Context.StartActivity(new Android.Content.Intent(Android.Content.Intent.ActionView, Android.Net.Uri.Parse(URL)));
        }
    }
}

namespace Android.Text.Method
{
    public interface IMovementMethod : Android.Runtime.IJavaObject
    {
    }

    // Lets the user tap the ClickableSpans of a TextView's text.
    public class LinkMovementMethod : Java.Lang.Object, IMovementMethod
    {
        public static IMovementMethod Instance { get; } = new LinkMovementMethod();
    }
}
