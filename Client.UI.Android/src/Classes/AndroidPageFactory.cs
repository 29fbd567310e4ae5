/*
 * Builds a new AndroidPage for each call through Mvx.IocConstruct, so the page's constructor
 * dependencies come from the container.
 */
using Cirrious.CrossCore;
using Cirrious.CrossCore.Platform;
using Client.UI.Portable.Interfaces;
using Cirrious.MvvmCross.ViewModels;
using Cirrious.MvvmCross.Views;

namespace Client.UI.Android.Classes
{
    public class AndroidPageFactory : IPageFactory
    {
        public IPage Create()
        {
            return Mvx.IocConstruct<AndroidPage>();
        }
    }
}
