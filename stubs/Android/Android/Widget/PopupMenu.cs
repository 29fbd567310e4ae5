// Stand-in for Android's PopupMenu (Android.Widget): a menu shown over a view; the Device shows it
// and picks its items.
using System;
using Android.App;
using Android.Content;
using Android.Views;

namespace Android.Widget
{
    public class PopupMenu : Java.Lang.Object
    {
        private readonly Context _context;

        public PopupMenu(Context context, View anchor)
        {
            // The anchor is not kept here; Android places the menu next to it.
            _context = context;
        }

        public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

        public event EventHandler<DismissEventArgs> DismissEvent;

        public IMenu Menu { get; } = new MenuBuilder();

        public MenuInflater MenuInflater => new MenuInflater(_context);

        public void Inflate(int menuRes)
        {
            MenuInflater.Inflate(menuRes, Menu);
        }

        public void Show()
        {
            ActivityThread.Popup = this;
        }

        public void Dismiss()
        {
            if (ActivityThread.Popup == this)
            {
                ActivityThread.Popup = null;
                DismissEvent?.Invoke(this, new DismissEventArgs(this));
            }
        }

        internal bool PerformItemClick(IMenuItem item)
        {
            var args = new MenuItemClickEventArgs(false, item);
            MenuItemClick?.Invoke(this, args);
            Dismiss();
            return args.Handled;
        }

        public class MenuItemClickEventArgs : EventArgs
        {
            public MenuItemClickEventArgs(bool handled, IMenuItem item)
            {
                Handled = handled;
                Item = item;
            }

            public bool Handled { get; set; }

            public IMenuItem Item { get; }
        }

        public class DismissEventArgs : EventArgs
        {
            public DismissEventArgs(PopupMenu menu)
            {
                Menu = menu;
            }

            public PopupMenu Menu { get; }
        }
    }
}
