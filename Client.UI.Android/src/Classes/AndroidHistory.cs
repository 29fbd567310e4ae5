/*
 * History for a tab whose Clear override does nothing: the async method finishes at once and does
 * not call the base implementation.
 */
using Client.UI.Portable.Interfaces;
using System.Threading.Tasks;
using Client.UI.Portable.Classes;
using Client.UI.Android.Classes.Adapters;
using Android.Content;
using Android.Runtime;
using Android.Webkit;

namespace Client.UI.Android.Classes
{
    public class AndroidHistory : History
    {
        public AndroidHistory(ITab tab)
            : base(tab)
        {
            
        }

        public override async Task Clear()
        {
        }
    }
}
