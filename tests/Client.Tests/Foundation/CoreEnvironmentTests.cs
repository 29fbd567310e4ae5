/*
 * Checks small pieces of the core environment without a server: ErrorHelper wrapping plain
 * exceptions into coded ones, the file and null content providers, and AppEnvironment reading
 * settings and state from an app folder. The settings test works in a new temporary folder and
 * deletes it afterwards, so files from earlier runs can't affect the defaults.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Client.Core.Android.Classes;
using Client.Core.Portable.Classes;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Helpers;
using Client.Core.Portable.Interfaces;
using Portable.Core.Exceptions;
using Portable.Localization;
using Xunit;

namespace Client.Tests.Foundation
{
    public class CoreEnvironmentTests
    {
        [Fact]
        public void ErrorHelperGivesCodedExceptions()
        {
            // A plain exception is wrapped in a BaseException whose Code is the text form of the
            // error code, with the original kept as InnerException.
            var wrapped = (BaseException)ErrorHelper.Convert(ErrorCodes.ZipFileReadingError, new IOException("disk"));
            Assert.Equal("ZIP_FILE_READING_ERROR", wrapped.Code);
            Assert.Equal("disk", wrapped.InnerException.Message);

            var coded = new HttpErrorInternalServer();
            // An exception that already has a code comes back as the same object and keeps its own
            // code instead of the one passed in.
            Assert.Same(coded, ErrorHelper.Convert(ErrorCodes.ZipFileReadingError, coded));
            Assert.Equal("HTTP_ERROR_INTERNAL_SERVER_ERROR", coded.Code);
        }

        [Fact]
        public async Task FileAndNullProvidersAnswerForTheirContent()
        {
            IFileMimeTypeProvider fileMimeTypes = new FileMimeTypeProvider();
            // The type is found from the extension even with an escaped space in the path.
            Assert.Equal("image/png", await fileMimeTypes.GetMimeType("file:///sdcard/a%20b.png"));

            IUriTitleProvider titles = new UriTitleProvider();
            // For a file URI the title is the URI itself.
            Assert.Equal("file:///sdcard/a.pdf", await titles.GetTitle("file:///sdcard/a.pdf"));

            INullContentReader nullReader = new NullContentReader();
            // The null reader reports size -1 but throws when asked for content, and the null MIME
            // provider throws in the same way.
            Assert.Equal(-1, await nullReader.ReadContentSize("x:y"));
            await Assert.ThrowsAsync<NullContentException>(() => nullReader.ReadContent("x:y"));
            await Assert.ThrowsAsync<NullContentException>(() => new NullMimeTypeProvider().GetMimeType("x:y"));
        }

        [Fact]
        public void SettingsAndStateAreReadFromAndSavedToTheAppFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                var environment = new AppEnvironment(new FileManager()) { AppDirectoryPath = folder };

                // With no settings file yet, GetSettings gives defaults: an absolute service URI
                // and a positive timeout, while the state shows no user logged in.
                var defaults = environment.GetSettings();
                Assert.True(Uri.IsWellFormedUriString(defaults.ServiceUri, UriKind.Absolute));
                Assert.True(defaults.RequestTimeout > 0);
                Assert.False(environment.GetState().IsUserLoggedIn);

                // A settings file holding only ServiceUri overrides that one value; the later
                // comparison shows the timeout still comes from the defaults.
                File.WriteAllText(Path.Combine(folder, "settings.json"), "{\"ServiceUri\": \"http://127.0.0.1:5005\"}");
                var state = environment.GetState();
                state.IsUserLoggedIn = true;
                state.CurrentUserName = "reader";
                environment.SaveState(state);

                // A new AppEnvironment on the same folder reads everything from disk, which shows
                // SaveState wrote the state there.
                var again = new AppEnvironment(new FileManager()) { AppDirectoryPath = folder };
                Assert.Equal("http://127.0.0.1:5005", again.GetSettings().ServiceUri);
                Assert.Equal(defaults.RequestTimeout, again.GetSettings().RequestTimeout);
                Assert.True(again.GetState().IsUserLoggedIn);
                Assert.Equal("reader", again.GetState().CurrentUserName);
            }
            finally
            {
                // The recursive delete also removes settings.json and whatever state file
                // SaveState wrote.
                Directory.Delete(folder, true);
            }
        }

    }
}
