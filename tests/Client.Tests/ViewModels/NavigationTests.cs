/*
 * Checks which view model each address opens and how pages move through history and tabs, with an
 * AppHost on the shared ServerFixture as the running app. Opened addresses map to view models by
 * fixed address or by file extension, and host.Main gives the current page and the tab list.
 * Opening failures are not thrown; they land in host.Interaction.Errors and are matched by message
 * prefix.
 */
using System.Linq;
using Cirrious.CrossCore;
using Client.Core.Portable.Helpers;
using Client.Tests.Support;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;
using Portable.Localization;
using Xunit;

namespace Client.Tests.ViewModels
{
    public class NavigationTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture _server;

        public NavigationTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void EachAddressOpensTheViewModelOfItsContent()
        {
            using (var host = new AppHost(_server, loggedIn: true))
            {
                Assert.IsType<LoginViewModel>(host.Open(UriHelper.LoginUri));
                Assert.IsType<CollectionViewModel>(host.Open(UriHelper.CollectionUri));
                Assert.IsType<FeedViewModel>(host.Open(UriHelper.FeedUri));
                // Both about:blank and the market address give a BlankViewModel.
                Assert.IsType<BlankViewModel>(host.Open("about:blank"));
                Assert.IsType<BlankViewModel>(host.Open(UriHelper.MarketUri));

                // A written file opens by its extension; the title leaves out the query part, and
                // Data holds the file's 8 bytes.
                var pdf = (PdfViewModel) host.Open(host.WriteFile("a.pdf", "%PDF-1.4") + "?page=2");
                Assert.Equal("a.pdf", pdf.Title);
                Assert.Equal(8, pdf.Data.Length);
                var html = host.WriteFile("b.html", "<p/>");
                Assert.Equal(html, ((HtmlViewModel) host.Open(html)).Url);
                Assert.Empty(host.Interaction.Errors);

                // content of a type that the app does not show stays on the content page, with the error
                Assert.IsType<ContentViewModel>(host.Open(host.WriteFile("c.xyz", "")));
                Assert.StartsWith(ErrorMessages.AtContentOpening, host.Interaction.Errors.Single());

                // an address that the app does not open gives no tab
                var tabs = host.Main.Navigation.Tabs.Count;
                // A new tab for a mail address leaves the tab count as it was, and the
                // AtNewTabAdding error is the last one after the earlier one.
                host.Main.Navigation.NewTab("mailto:someone@example.org");
                Assert.Equal(tabs, host.Main.Navigation.Tabs.Count);
                Assert.StartsWith(ErrorMessages.AtNewTabAdding, host.Interaction.Errors.Last());
            }
        }

        [Fact]
        public void HistoryKeepsTheLoadedPagesBackAndForward()
        {
            using (var host = new AppHost(_server))
            {
                var collection = host.Loaded(host.Open(UriHelper.CollectionUri));
                // as the views mark a page whose content has loaded
                collection.History.CurrentPage.IsShouldNotBeRemoved = true;
                // Navigate loads the new address into the same tab, so host.Main.Page changes and
                // the old page stays in history.
                collection.Navigate(UriHelper.MarketUri);
                var market = host.Main.Page;
                market.History.CurrentPage.IsShouldNotBeRemoved = true;
                market.Navigate(UriHelper.LoginUri);
                Assert.IsType<LoginViewModel>(host.Main.Page);

                // Only marked pages stay reachable: after Back from the unmarked login page the
                // market has no forward entry, while the collection can go forward to the marked
                // market again.
                host.Main.Page.Back();
                Assert.Same(market, host.Main.Page);
                Assert.False(market.CanForward());
                market.Back();
                Assert.Same(collection, host.Main.Page);
                collection.Forward();
                Assert.Same(market, host.Main.Page);

                // the Navigator goes within the selected tab, or opens one
                Mvx.Resolve<INavigator>().Navigate(UriHelper.FeedUri);
                Assert.IsType<FeedViewModel>(host.Main.Page);
                Assert.Single(host.Main.Navigation.Tabs);
                Mvx.Resolve<INavigator>().Navigate(UriHelper.LoginUri, Client.UI.Portable.Enums.Target.NewTab);
                Assert.Equal(2, host.Main.Navigation.Tabs.Count);
            }
        }

        [Fact]
        public void TabsAreOpenedSelectedAndClosed()
        {
            using (var host = new AppHost(_server))
            {
                var navigation = host.Main.Navigation;
                // Each opened page gets its own tab, and the last one opened is selected and the
                // only active page.
                var pages = new[] { UriHelper.LoginUri, UriHelper.CollectionUri, UriHelper.MarketUri }.Select(uri => host.Loaded(host.Open(uri))).ToList();
                var tabs = navigation.Tabs.ToList();
                Assert.Same(tabs[2], navigation.SelectedTab);
                Assert.Equal(new[] { false, false, true }, tabs.Select(t => t.Page.IsActive));
                // A tab's Title comes from its page, here the localized collection title.
                Assert.Equal(AppStrings.CollectionTitle, tabs[1].Title);

                navigation.IsVisible = true;
                // Selecting a tab through the command makes its page current and the only active
                // one, and hides the tab list.
                navigation.SelectTabCommand.Execute(tabs[0]);
                Assert.Same(pages[0], host.Main.Page);
                Assert.Equal(new[] { true, false, false }, tabs.Select(t => t.Page.IsActive));
                Assert.False(navigation.IsVisible);

                // Back on the first page of a tab closes the tab; the next one is selected
                pages[0].Back();
                Assert.Same(pages[1], host.Main.Page);
                Assert.Equal(0, navigation.SelectedTab.Index);
                // Closing the unselected market tab leaves only the collection tab, and closing
                // that one leaves Main.Page null.
                tabs[2].CloseCommand.Execute();
                Assert.Same(tabs[1], navigation.Tabs.Single());
                tabs[1].Close();
                Assert.Null(host.Main.Page);
            }
        }
    }
}
