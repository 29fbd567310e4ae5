// Stand-in for ActionBarDrawerToggle of the Android Support Library v4 (Android.Support.V4.App): the
// drawer's listener, which opens and closes the start drawer when the home button is pressed.
using Android.Support.V4.Widget;
using Android.Views;

namespace Android.Support.V4.App
{
    /// <summary>
    /// Toggles the layout's start drawer when OnOptionsItemSelected gets the home item. The
    /// activity and resource ids are ignored, and the drawer callbacks and SyncState are empty, so
    /// no indicator is drawn or animated.
    /// </summary>
    public class ActionBarDrawerToggle : Java.Lang.Object, DrawerLayout.IDrawerListener
    {
        private readonly DrawerLayout _drawerLayout;

        public ActionBarDrawerToggle(Android.App.Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            _drawerLayout = drawerLayout;
        }

        public bool DrawerIndicatorEnabled { get; set; } = true;

        public virtual void OnDrawerClosed(View drawerView)
        {
        }

        public virtual void OnDrawerOpened(View drawerView)
        {
        }

        public virtual void OnDrawerSlide(View drawerView, float slideOffset)
        {
        }

        public virtual void OnDrawerStateChanged(int newState)
        {
        }

        public void SyncState()
        {
        }

        public virtual bool OnOptionsItemSelected(IMenuItem item)
        {
            var drawer = _drawerLayout.StartDrawer;
            if (item == null || item.ItemId != Android.Resource.Id.Home || !DrawerIndicatorEnabled || drawer == null)
            {
                return false;
            }
            if (_drawerLayout.IsDrawerVisible(drawer))
            {
                _drawerLayout.CloseDrawer(drawer);
            }
            else
            {
                _drawerLayout.OpenDrawer(drawer);
            }
            return true;
        }
    }
}
