/*
 * Signature for handlers notified when the navigation menu drawer changes.
 */
using Client.Core.Portable.Extensions;

namespace Client.UI.Android.Customization
{
    public delegate void NavigationMenuDrawerChangedEventHandler(object s, NavigationMenuDrawerChangedEventArgs e);
}
