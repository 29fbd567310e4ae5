// Stand-in for MvvmCross's binding text parser (Cirrious.MvvmCross.Binding.Parse), for the MvxBind text of
// layouts: "Text Title; Click OpenCommand", "Text Body, Converter=FromHtml, ConverterParameter='x'",
// "Text FromHtml(Body)", "Visibility Visibility(IsLoading), Mode=OneWay", "ItemsSource ." (the data context).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Converters;

namespace Cirrious.MvvmCross.Binding.Bindings
{
    public static class MvxBindingDescriptionParser
    {
        public static List<MvxBindingDescription> Parse(string text)
        {
            return Split(text, ';').Where(part => part.Length > 0).Select(ParseOne).ToList();
        }

        private static MvxBindingDescription ParseOne(string text)
        {
            var parts = Split(text, ',');
            var head = parts[0];
            var space = head.IndexOfAny(new[] {' ', '\t', '\r', '\n'});
            var description = new MvxBindingDescription
            {
                TargetName = space < 0 ? head : head.Substring(0, space),
                Mode = MvxBindingMode.Default
            };
            var source = space < 0 ? "" : head.Substring(space).Trim();

            var open = source.IndexOf('(');
            // Only one converter call is read: in FromHtml(Body, 'x', 2) the 2 is dropped, and
            // A(B(Body)) leaves "B(Body)" as the source path, where MvvmCross's Tibet syntax would
            // apply both converters.
            if (open > 0 && source.EndsWith(")"))
            {
                description.Converter = FindConverter(source.Substring(0, open).Trim());
                var arguments = Split(source.Substring(open + 1, source.Length - open - 2), ',');
                source = arguments[0];
                if (arguments.Count > 1)
                    description.ConverterParameter = Literal(arguments[1]);
            }
            description.SourcePath = source == "." ? "" : source;

            foreach (var option in parts.Skip(1))
            {
                var equals = option.IndexOf('=');
                if (equals < 0)
                    throw new FormatException("Binding option without a value: " + option);
                var key = option.Substring(0, equals).Trim();
                var value = option.Substring(equals + 1).Trim();
                switch (key)
                {
                    case "Converter":
                        description.Converter = FindConverter(value);
                        break;
                    case "ConverterParameter":
                    // CommandParameter only sets ConverterParameter here, while MvvmCross also
                    // swaps in its CommandParameter converter, which hands the value to the
                    // command.
                    case "CommandParameter":
                        description.ConverterParameter = Literal(value);
                        break;
                    case "FallbackValue":
                        description.FallbackValue = Literal(value);
                        break;
                    case "Mode":
                        description.Mode = (MvxBindingMode) Enum.Parse(typeof (MvxBindingMode), value);
                        break;
                    default:
                        throw new FormatException("Unknown binding option " + key + " in: " + text);
                }
            }
            return description;
        }

        private static IMvxValueConverter FindConverter(string name)
        {
            MvxValueConverterRegistry registry;
            var converter = Mvx.TryResolve(out registry) ? registry.Find(name) : null;
            if (converter == null)
                throw new FormatException("No value converter named " + name);
            return converter;
        }

        private static object Literal(string text)
        {
            if (text.Length >= 2 && (text[0] == '\'' || text[0] == '"') && text[text.Length - 1] == text[0])
                return text.Substring(1, text.Length - 2);
            bool flag;
            if (bool.TryParse(text, out flag))
                return flag;
            long integer;
            if (long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out integer))
                return integer;
            double real;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out real))
                return real;
            return text;
        }

        /// <summary>Splits at the separator outside quotes and brackets, trimming each part.</summary>
        private static List<string> Split(string text, char separator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            var depth = 0;
            char quote = '\0';
            foreach (var c in text)
            {
                if (quote != '\0')
                {
                    // A quote closes at its next match with no escapes, unlike MvvmCross, which
                    // reads backslash escapes in quoted text.
                    if (c == quote)
                        quote = '\0';
                }
                else if (c == '\'' || c == '"')
                    quote = c;
                else if (c == '(')
                    depth++;
                else if (c == ')')
                    depth--;
                else if (c == separator && depth == 0)
                {
                    parts.Add(current.ToString().Trim());
                    current.Clear();
                    continue;
                }
                current.Append(c);
            }
            parts.Add(current.ToString().Trim());
            return parts;
        }
    }
}
