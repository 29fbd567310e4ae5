/*
 * Drives the PDF reader through AppRun. TestPdf writes a six-page document one folder above
 * app.Folder, and Open picks it in the open-file dialog. Pages reduces each screen dump to the
 * labels of its page views, so "page 1|page 2" means that pair is on screen. The tests cover
 * paging, one- and two-page modes, the pair offset, search, outline, links, reopening, bundles,
 * damaged files and drawn highlights.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Client.Tests.App;
using Client.Tests.Support;
using Xunit;

namespace Client.Tests.Pdf
{
    public class PdfReaderTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public PdfReaderTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void OpenFileDialogOpensAPdfThatTheSeekBarPagesThroughAndThatComesBackAtItsPageAndMode()
        {
            using (var app = new AppRun(_server))
            {
                // This is the folder the open-file dialog starts in, as the title check shows.
                TestPdf.Write(Path.Combine(app.Folder, "..", "book.pdf"));
                app.Start();
                app.Send("menu GeneralMenuOpenFile");
                var screen = app.Send("tap OpenFileViewButton");
                Assert.Contains("TitleOpenFileViewTextView \"" + Path.GetDirectoryName(app.Folder) + "\"", screen);
                Assert.Contains("Button button1 \"OK\" (disabled)", screen);
                // OK stays disabled until a file is picked, and tapping the file drops the
                // "(disabled)" mark.
                Assert.Contains("Button button1 \"OK\"\n", app.Send("tap book.pdf"));
                app.Send("tap OK");
                Assert.Equal("page 1|page 2", Pages(app.WaitFor("PeltenoPDFPageView")));

                Assert.Contains("TextView pdfViewSeekBarTextView \"1-2 / 6\"", app.Send("touch 1 150 20"));
                // Six pages in pairs give three seek positions, 0 to 2, so position 2 is the last
                // pair, 5-6.
                screen = app.Send("seek pdfViewSeekBar 2");
                Assert.Equal("page 5|page 6", Pages(screen));
                Assert.Contains("TextView pdfViewSeekBarTextView \"5-6 / 6\"\n      SeekBar pdfViewSeekBar 2/2", screen);

                app.Send("menu pdfViewPagesMode");
                Assert.Equal("page 4", Pages(app.Send("swipe 3")));
                app.Send("menu GeneralMenuLogin");
                app.WaitFor("LoginViewUserNameEditText");
                // After leaving the reader, opening the file again returns to page 4 in one-page
                // mode. The mode item then reads "Two pages".
                screen = Open(app, "book.pdf");
                Assert.Equal("page 4", Pages(screen));
                Assert.Contains("pdfViewPagesMode \"Two pages\" |", screen);
            }
        }

        [Fact]
        public void SearchGoesForwardAndBackAndPagesShowSingleOrInPairsWithAnOffset()
        {
            using (var app = new AppRun(_server))
            {
                TestPdf.Write(Path.Combine(app.Folder, "..", "book.pdf"));
                app.Start();
                Open(app, "book.pdf");
                app.Send("type pdfViewSearchView garden");
                app.Send("enter pdfViewSearchView");
                // "garden" appears only on even pages, so the first hit is page 2, shown in pair
                // 1-2 with its found box.
                Assert.Equal("page 1|page 2, found 61.4,41.4,98.7,50", Pages(app.WaitFor("found")));
                app.Send("menu pdfViewSearchForward");
                Assert.Equal("page 3|page 4, found 61.4,41.4,98.7,50", Pages(app.WaitFor("page 4, found")));
                app.Send("menu pdfViewSearchBack");
                app.WaitFor("page 2, found");
                app.Send("type pdfViewSearchView nowhere");
                app.Send("enter pdfViewSearchView");
                app.WaitFor("toast: \"Text not found\"");
                // Closing the search clears the found box.
                Assert.Equal("page 1|page 2", Pages(app.Send("close pdfViewSearchView")));

                // The offset puts page 1 alone, so the pairs become 1, 2-3, 4-5, 6, and swipe 1
                // shows 2-3.
                Assert.Equal("page 1", Pages(app.Send("menu pdfViewPagesOffset")));
                Assert.Equal("page 2|page 3", Pages(app.Send("swipe 1")));
                Assert.Equal("page 2", Pages(app.Send("menu pdfViewPagesMode")));
                // In one-page mode the seek bar has six positions, 0 to 5, and page 2 sits at 1.
                Assert.Contains("TextView pdfViewSeekBarTextView \"2 / 6\"\n      SeekBar pdfViewSeekBar 1/5", app.Send("touch 2 150 20"));
                Assert.Equal("page 2|page 3", Pages(app.Send("menu pdfViewPagesMode")));
            }
        }

        [Fact]
        public void PagesModeAndOffsetKeepTheFirstPageOnScreen()
        {
            using (var app = new AppRun(_server))
            {
                TestPdf.Write(Path.Combine(app.Folder, "..", "book.pdf"));
                app.Start();
                Open(app, "book.pdf");
                app.Send("swipe 1");
                // Switching to one page keeps the first page of pair 3-4 on screen. Switching back
                // gives that pair again.
                Assert.Equal("page 3", Pages(app.Send("menu pdfViewPagesMode")));
                Assert.Equal("page 3|page 4", Pages(app.Send("menu pdfViewPagesMode")));
                app.Send("menu pdfViewPagesOffset");
                // With the offset, index 2 is 4-5. Without it, page 4 falls in 3-4.
                Assert.Equal("page 4|page 5", Pages(app.Send("swipe 2")));
                Assert.Equal("page 3|page 4", Pages(app.Send("menu pdfViewPagesOffset")));
            }
        }

        [Fact]
        public void BackToAPdfPageShowsTheDocumentAgainAtItsPage()
        {
            using (var app = new AppRun(_server))
            {
                var path = TestPdf.Write(Path.GetFullPath(Path.Combine(app.Folder, "..", "book.pdf")));
                app.StartSignedIn();
                Open(app, "book.pdf");
                app.Send("swipe 1");
                app.Send("menu GeneralMenuFeed");
                app.WaitFor("FeedViewListView");
                app.Send("back");
                var screen = app.WaitFor("PeltenoPDFPageView");
                Assert.Equal("page 3|page 4", Pages(screen));
                Assert.Contains("ActionBarEditText \"file://" + path + "\"", screen);
                Assert.Contains("pdfViewPagesMode", screen);
            }
        }

        [Fact]
        public void OutlineAndLinksInThePageLeadToPagesAndToOtherDocuments()
        {
            using (var app = new AppRun(_server))
            {
                var other = TestPdf.Write(Path.GetFullPath(Path.Combine(app.Folder, "..", "other.pdf")));
                TestPdf.Write(Path.Combine(app.Folder, "..", "book.pdf"), "file://" + other);
                app.Start();
                Open(app, "book.pdf");
                app.Send("menu pdfViewBookContents");
                var screen = app.WaitFor("Three");
                // "Site" is indented three spaces as the child of "Three".
                Assert.Contains("TextView ItemListOutlineViewTitleTextView \"   Site\"", screen);
                // the contents still lead to their pages when the app was left with them open
                app.Send("leave");
                app.Send("return");
                Assert.Equal("page 3|page 4", Pages(app.Send("tap OutlineViewListView 0")));
                app.Send("menu pdfViewBookContents");
                app.WaitFor("Three");
                // Item 2, "Notes", points into another file and gives neither a page nor a link,
                // so the screen stays at 3-4 with no error and no dialog.
                screen = app.Send("tap OutlineViewListView 2");
                Assert.DoesNotContain("error:", screen);
                Assert.DoesNotContain("dialog:", screen);
                Assert.Equal("page 3|page 4", Pages(screen));
                app.Send("menu pdfViewBookContents");
                app.WaitFor("Three");
                app.Send("tap OutlineViewListView 1");
                app.WaitFor("ActionBarEditText \"file://" + other + "\"");

                Open(app, "book.pdf");
                app.Send("swipe 0");
                // Page 1's link boxes are placed from the bottom of a 300-high page. The box at y
                // 100-120 lies 180-200 from the top, so (50, 190) hits the link to page 5. The box
                // at y 50-70 lies 230-250 from the top, so (50, 240) hits the file URI.
                Assert.Equal("page 5|page 6", Pages(app.Send("touch 1 50 190")));
                app.Send("swipe 0");
                app.Send("touch 1 50 240");
                app.WaitFor("ActionBarEditText \"file://" + other + "\"");
            }
        }

        [Fact]
        public void ADamagedPdfIsReportedAsAnError()
        {
            using (var app = new AppRun(_server))
            {
                File.WriteAllText(Path.Combine(app.Folder, "..", "broken.pdf"), "%PDF-1.4 not a document");
                app.Start();
                // The file starts like a PDF but holds no document. Waiting for the rendering
                // error instead of a page view is the check.
                Open(app, "broken.pdf", "AT_PDF_CONTENT_RENDERING");
            }
        }

        [Fact]
        public void APdfThatABundleHoldsOpens()
        {
            using (var app = new AppRun(_server))
            {
                var bundle = TestPdf.WriteBundle(Path.Combine(app.Folder, "..", "book.pelteno"));
                // The bundle's props make /book.pdf its main file, so starting on the bundle opens
                // the reader directly.
                app.Start(bundle);
                var screen = app.WaitFor("PeltenoPDFPageView");
                Assert.Equal("page 1|page 2", Pages(screen));
                Assert.Contains("book.pelteno/book.pdf\"", screen);
            }
        }

        [Fact]
        public void AHighlightDrawnAndAcceptedBecomesTheNewPostsBindingAndOneCancelledGoes()
        {
            using (var app = new AppRun(_server))
            {
                TestPdf.Write(Path.Combine(app.Folder, "..", "book.pdf"));
                app.StartSignedIn();
                Open(app, "book.pdf");
                app.Send("menu pdfViewDrawNote");
                Assert.Equal("page 1|page 2, drawing 10,10,50,50", Pages(app.Send("drag 2 10 10 50 50")));
                Assert.Equal("page 1|page 2", Pages(app.Send("menu pdfViewCancelNote")));

                app.Send("menu pdfViewDrawNote");
                // Dragged from (100, 100) back to (40, 60), the note is stored as the box from
                // 40,60 to 100,100.
                app.Send("drag 2 100 100 40 60");
                Assert.Contains("EditText FeedViewEditText", app.Send("menu pdfViewOkNote"));
                app.Send("type FeedViewEditText Look here");
                app.Send("tap FeedViewPostSendImageView");
                var screen = app.WaitFor("ItemListFeedViewDataTextView \"Look here\"");
                Assert.Matches("^page 1\\|page 2, rect \\S+ 40,60,100,100", Pages(screen));
                Assert.DoesNotContain("(selected)", app.Send("touch 1 150 20"));
                // Touching the page leaves the highlight unselected, while tapping its post in the
                // feed selects it.
                Assert.Matches("^page 1\\|page 2, rect \\S+ 40,60,100,100 \\(selected\\)$", Pages(app.Send("tap FeedViewListView 0")));
            }
        }

        /// <summary>
        /// Picks the file through the menu and the dialog, then waits for the given text, the page
        /// view by default, and returns that screen.
        /// </summary>
        private static string Open(AppRun app, string file, string shown = "PeltenoPDFPageView")
        {
            app.Send("menu GeneralMenuOpenFile");
            app.Send("tap OpenFileViewButton");
            app.Send("tap " + file);
            app.Send("tap OK");
            return app.WaitFor(shown);
        }

        private static string Pages(string screen)
        {
            // Takes the quoted label of each page view in the order the dump lists them.
            return string.Join("|", Regex.Matches(screen, "PeltenoPDFPageView \"([^\"]*)\"").Select(m => m.Groups[1].Value));
        }
    }
}
