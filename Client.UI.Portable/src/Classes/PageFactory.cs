/*
 * Makes each page through the IoC container, which fills Page's constructor.
 */
using Cirrious.CrossCore;
using Client.UI.Portable.Interfaces;

namespace Client.UI.Portable.Classes
{
    public class PageFactory : IPageFactory
    {
        public IPage Create()
        {
            return Mvx.IocConstruct<Page>();
        }
    }
}
