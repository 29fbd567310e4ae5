/*
 * Checks UriHelper, RegexHelper and MimeTypeHelper against sample strings: which app URIs count as
 * navigable, how file paths become escaped file URIs, how a PDF page is read from a query, which
 * named groups the bundle and sign-in patterns capture, and how MIME types follow file extensions.
 */
using System;
using System.Text.RegularExpressions;
using Client.Core.Portable.Helpers;
using Xunit;

namespace Client.Tests.Foundation
{
    public class CoreUriTests
    {
        [Fact]
        public void AppUrisAndFileUrisAreNavigable()
        {
            // Each of the four app URIs has a valid scheme, and none counts as a network URI.
            foreach (var uri in new[] { UriHelper.CollectionUri, UriHelper.LoginUri, UriHelper.FeedUri, UriHelper.MarketUri })
            {
                Assert.True(UriHelper.IsValidScheme(uri));
                Assert.False(UriHelper.IsNetUri(uri));
            }

            // Spaces and non-ASCII characters are percent-encoded as UTF-8 bytes; EncodedUri
            // leaves an encoded URI as it is, and Uri.LocalPath turns it back into the original
            // path.
            var file = UriHelper.FileUri("/home/user/Мои книги/a b.pdf");
            Assert.Equal("file:///home/user/%D0%9C%D0%BE%D0%B8%20%D0%BA%D0%BD%D0%B8%D0%B3%D0%B8/a%20b.pdf", file);
            Assert.Equal(file, UriHelper.EncodedUri(file));
            Assert.Equal("/home/user/Мои книги/a b.pdf", new Uri(file).LocalPath);

            // The scheme check ignores case, and a host name with no scheme is not valid.
            Assert.True(UriHelper.IsNetUri("HTTPS://example.org/a"));
            Assert.False(UriHelper.IsValidScheme("www.example.org"));
        }

        [Theory]
        [InlineData("pelteno://catalog/7/bundle/doc.pdf?page=12", 12)]
        [InlineData("file:///a.pdf?x=1&page=3", 3)]
        [InlineData("file:///a.pdf?pages=3", 0)]
        public void PdfRequestReadsThePageOfTheQuery(string uri, int page)
        {
            // Only a parameter named exactly page is read, wherever it sits in the query: page=3
            // after x=1 gives 3, while pages=3 gives 0.
            Assert.Equal(page, UriHelper.ParsePdfRequest(uri, true).PageIndex);
        }

        [Fact]
        public void ServiceBundleUrisGiveContentItemFileAndBaseUri()
        {
            // the form that AndroidHttpServer rebuilds from a request path
            var match = Regex.Match("pelteno:/" + "/catalog/42/bundle/text/index.html?page=2", RegexHelper.ServiceBundleRegex);

            // The match splits the URI into the content item id, the file path inside the bundle
            // without its query, and the base URI ending at bundle.
            Assert.True(match.Success);
            Assert.Equal("42", match.Groups["contentItemId"].Value);
            Assert.Equal("/text/index.html", match.Groups["filePath"].Value);
            Assert.Equal("pelteno://catalog/42/bundle", match.Groups["baseUri"].Value);
            // The file path may be empty, but the segment must be exactly bundle, so bundles
            // fails, and the feed URI is not a bundle URI at all.
            Assert.Equal("", Regex.Match("pelteno://catalog/42/bundle", RegexHelper.ServiceBundleRegex).Groups["filePath"].Value);
            Assert.DoesNotMatch(RegexHelper.ServiceBundleRegex, "pelteno://catalog/42/bundles");
            Assert.DoesNotMatch(RegexHelper.ServiceBundleRegex, UriHelper.FeedUri);
        }

        [Fact]
        public void LocalBundleUrisGivePathFileAndBaseUri()
        {
            // The path group runs through the .pelteno folder name even though a.b holds a dot,
            // and the fragment is left out of filePath.
            var match = Regex.Match("azbundle://" + "/sdcard/books/a.b.pelteno/data/1.html#top", RegexHelper.LocalBundleRegex);

            Assert.True(match.Success);
            Assert.Equal("/sdcard/books/a.b.pelteno", match.Groups["path"].Value);
            Assert.Equal("/data/1.html", match.Groups["filePath"].Value);
            Assert.Equal("azbundle:///sdcard/books/a.b.pelteno", match.Groups["baseUri"].Value);

            // A plain file URI to a .pelteno file matches too, with an empty file path, while a
            // .pdf file does not.
            var file = Regex.Match("file:///sdcard/a.pelteno", RegexHelper.LocalBundleRegex);
            Assert.Equal("/sdcard/a.pelteno", file.Groups["path"].Value);
            Assert.Equal("", file.Groups["filePath"].Value);
            Assert.DoesNotMatch(RegexHelper.LocalBundleRegex, "file:///sdcard/a.pdf");
        }

        [Fact]
        public void SignInRedirectGivesItsCode()
        {
            // The template is filled with the redirect host, so a match needs that host and a code
            // parameter: another host fails, and so does an error redirect with no code.
            var regex = string.Format(RegexHelper.SuccessAuthRegexTemplate, "https://ds.example");

            // code may follow other parameters, and the fragment is not part of it.
            Assert.Equal("x1", Regex.Match("https://ds.example/auth?state=s&code=x1#end", regex).Groups["code"].Value);
            Assert.Equal("y", Regex.Match("https://ds.example?code=y", regex).Groups["code"].Value);
            Assert.DoesNotMatch(regex, "https://id.example/?code=x1");
            Assert.DoesNotMatch(regex, "https://ds.example/auth?error=denied");
        }

        [Fact]
        public void ParamsUriEscapesItsValues()
        {
            // Each placeholder is replaced by the property of the same name, with the value
            // URI-escaped, so the JSON braces, quotes and colon become percent codes while 2 stays
            // as it is.
            Assert.Equal("https://id.example/oauth?data=%7B%22cid%22%3A%221%22%7D&n=2",
                UriHelper.ParamsUri("https://id.example/oauth?data={data}&n={n}", new { data = "{\"cid\":\"1\"}", n = 2 }));
        }

        [Theory]
        [InlineData("/a/Index.HTML", "text/html")]
        [InlineData("pelteno://catalog/1/bundle/doc.pdf?page=2", "application/pdf")]
        [InlineData("azbundle:///a.pelteno/img/p.JPG", "image/jpeg")]
        [InlineData("https://www.example.org/search?q=a.pdf", "application/octet-stream")]
        public void MimeTypeComesFromTheFileName(string path, string mimeType)
        {
            // The type follows the file extension in any letter case and ignores a query; in the
            // last case the extension appears only in the query, so the generic binary type is
            // given.
            Assert.Equal(mimeType, MimeTypeHelper.FromPath(path));
        }
    }
}
