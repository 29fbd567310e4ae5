/*
 * MvvmCross page view model that can also navigate. It loads asynchronously, can stop, and exposes
 * its title, URI and loading flags.
 */
using System.Threading.Tasks;
using Cirrious.MvvmCross.ViewModels;

namespace Client.UI.Portable.Interfaces
{
    public interface IPageViewModel : IMvxViewModel, INavigatingObject
    {
        Task Load();
        void Stop();
        string Title { get; set; }
        string Uri { get; set; }
        bool IsLoading { get; set; }
        bool IsLoaded { get; set; }
    }
}
