/*
 * Blank page view model: loading sets the localized blank title and marks the page loaded.
 */
using System.Threading.Tasks;
using Portable.Localization;

namespace Client.UI.Portable.ViewModels
{
    public class BlankViewModel : PageViewModel
    {
        public override async Task Load()
        {
            Title = AppStrings.BlankTitle;
            IsLoaded = true;
        }
    }
}
