/*
 * Sends a URI either to a new tab or to the current tab's page, using the navigation view model
 * resolved on each call.
 */
using System.Threading.Tasks;
using Cirrious.CrossCore;
using Client.Core.Portable.Helpers;
using Client.UI.Portable.Enums;
using Client.UI.Portable.Interfaces;
using Client.UI.Portable.ViewModels;

namespace Client.UI.Portable.Classes
{
    public class Navigator : INavigator
    {
        public async Task Navigate(string uri, Target target)
        {
            var navigationViewModel = Mvx.Resolve<INavigationViewModel>();

            // A new tab is also opened when no tab is selected, since there is then no page to
            // navigate in.
            if (target == Target.NewTab || navigationViewModel.SelectedTab == null)
            {
                navigationViewModel.NewTab(uri);
            }
            else
            {
                navigationViewModel.SelectedTab.Page.ViewModel.Navigate(uri);
            }
        }
    }
}
