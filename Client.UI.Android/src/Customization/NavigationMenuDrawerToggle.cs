/*
 * Drawer toggle that raises a C# event for each drawer callback (closed, opened, slide and state
 * change) before passing the call on to the base class. It also tracks drawer visibility: opening
 * sets IsDrawerVisible to true, and closing clears the backing field directly. Setting
 * IsDrawerVisible to false from outside closes all drawers of the layout.
 */
using Android.App;
using Android.Views;
using Android.Support.V4.App;
using Android.Support.V4.Widget;

namespace Client.UI.Android.Customization{
	public class NavigationMenuDrawerToggle : ActionBarDrawerToggle {
		DrawerLayout _layout;
	   

		public NavigationMenuDrawerToggle (Activity activity, DrawerLayout drawerLayout, int drawerImageRes, int openDrawerContentDescRes, int closeDrawerContentDescRes) : base(activity,drawerLayout,drawerImageRes, openDrawerContentDescRes, closeDrawerContentDescRes)
		{
			_layout = drawerLayout;
		}

	    public event NavigationMenuDrawerChangedEventHandler DrawerClosed;
	    public event NavigationMenuDrawerChangedEventHandler DrawerOpened;
	    public event NavigationMenuDrawerChangedEventHandler DrawerSlide;
	    public event NavigationMenuDrawerChangedEventHandler DrawerStateChanged;

	    public override void OnDrawerClosed(View drawerView) {
			// Handlers receive only the fields that apply: the view for open and close, the view
			// and offset for a slide, and the state alone for a state change.
			if (DrawerClosed != null)
				DrawerClosed (this, new NavigationMenuDrawerChangedEventArgs { DrawerView = drawerView });

			base.OnDrawerClosed (drawerView);
			// The field is written instead of the property, so a drawer that has just closed does
			// not trigger CloseDrawers again.
			_isDrawerVisible = false;
		}
		public override void OnDrawerOpened(View drawerView)
		{
			if (DrawerOpened != null)
				DrawerOpened (this, new NavigationMenuDrawerChangedEventArgs { DrawerView = drawerView });
			base.OnDrawerOpened(drawerView);
			IsDrawerVisible = true;
		}
		public override void OnDrawerSlide(View drawerView, float slideOffset)
		{
			if (DrawerSlide != null)
				DrawerSlide (this, new NavigationMenuDrawerChangedEventArgs { DrawerView = drawerView, SlideOffset = slideOffset });
			base.OnDrawerSlide(drawerView, slideOffset);
		}
		public override void OnDrawerStateChanged(int newState)
		{
			if (DrawerStateChanged != null)
				DrawerStateChanged (this, new NavigationMenuDrawerChangedEventArgs { NewState = newState });
			base.OnDrawerStateChanged(newState);
		}

	    private bool _isDrawerVisible;
        public bool IsDrawerVisible
        {
            get { return _isDrawerVisible; }
            set
            {
                _isDrawerVisible = value;
                if (!_isDrawerVisible)
                    _layout.CloseDrawers();
            }
        }
	}
}
