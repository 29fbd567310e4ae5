using System;
using Android.Views;
using Android.Support.V4.Widget;

namespace Client.UI.Android.Customization
{
	public class NavigationMenuDrawerChangedEventArgs : EventArgs {
	    /// <summary>
	    /// The child view that was moved
	    /// </summary>
	    public View DrawerView { get; set; }

	    /// <summary>
	    /// The new offset of this drawer
	    /// </summary>
	    public float SlideOffset { get; set; }

	    /// <summary>
	    /// The new state of <see cref="DrawerLayout"/>, one of:
	    /// <see cref="DrawerLayout.StateIdle"/>, <see cref="DrawerLayout.StateDragging"/>, <see cref="DrawerLayout.StateSettling"/>
	    /// </summary>
	    public int NewState { get; set; }
	}
}
