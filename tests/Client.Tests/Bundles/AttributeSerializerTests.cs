/*
 * Checks the attribute serializers. The factory resolves json and Text, and an unknown name
 * throws. The JSON form keeps value types through a round trip, while the text form turns every
 * value into a string. Two further tests pin down edge cases of parsing raw bytes in each format.
 */
using System.Text;
using Client.BundleServices.Portable.Classes.Attributes;
using Client.BundleServices.Portable.Interfaces;
using Client.Core.Portable.Exceptions.CouldNotResolve;
using Xunit;

namespace Client.Tests.Bundles
{
    public class AttributeSerializerTests
    {
        [Fact]
        public void AttributesAreWrittenAndReadAsJsonAndAsText()
        {
            var factory = new AttributeSerializerFactory();
            IAttributeDictionary attributes = new AttributeDictionary();
            attributes["title"] = "A Book";
            attributes["pages"] = 12;
            attributes["scale"] = 1.5;
            attributes["demo"] = true;
            attributes["cover"] = new byte[] { 1, 2 };

            var json = factory.Resolve("json");
            var fromJson = json.Deserialize(json.Serialize(attributes));
            Assert.Equal("A Book", fromJson["title"]);
            // JSON brings the int back as a long and the byte array back as bytes.
            Assert.Equal(12L, fromJson["pages"]);
            Assert.Equal(1.5, fromJson["scale"]);
            Assert.Equal(true, fromJson["demo"]);
            Assert.Equal(new byte[] { 1, 2 }, fromJson["cover"]);

            var text = factory.Resolve("Text");
            var fromText = text.Deserialize(text.Serialize(attributes));
            Assert.Equal("A Book", fromText["title"]);
            // Text keeps only strings, so 12 comes back as "12", but all five names survive the
            // round trip.
            Assert.Equal("12", fromText["pages"]);
            Assert.Equal(5, fromText.GetNames().Count);

            Assert.Throws<CouldNotResolveSerializerException>(() => factory.Resolve("xml"));
        }

        [Fact]
        public void TextKeepsTheLastLineAndEveryEqualsSignOfAValue()
        {
            // A line is split at its first equals sign only, so a value ending in == keeps both
            // signs; the last line needs no trailing newline.
            var attributes = new TextAttributeSerializer().Deserialize(Encoding.UTF8.GetBytes("key=YWJjZA==\ntitle=A Book"));
            Assert.Equal("YWJjZA==", attributes["key"]);
            Assert.Equal("A Book", attributes["title"]);
        }

        [Fact]
        public void JsonReadsDateLikeStringsAsStringsAndWholeNumbersAsDoubles()
        {
            var attributes = new JsonAttributeSerializer().Deserialize(Encoding.UTF8.GetBytes(
                "{\"issued\": {\"type\": \"string\", \"value\": \"2015-03-01T10:00:00\"}, \"scale\": {\"type\": \"double\", \"value\": 2}}"));
            Assert.Equal("2015-03-01T10:00:00", attributes["issued"]);
            // A whole number stored under type double still comes back as 2.0, and a date-like
            // string stays a string.
            Assert.Equal(2.0, attributes["scale"]);
        }
    }
}
