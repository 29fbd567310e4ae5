// Stand-in for DrawerLayout of the Android Support Library v4 (Android.Support.V4.Widget): its first
// child is the content, the others are drawers (layout_gravity start/left or end/right) that open
// and close at once, honour the lock mode and tell their listener and events.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Util;
using Android.Views;

namespace Android.Support.V4.Widget
{
    /// <summary>
    /// Tracks the open drawers in a set and the lock modes in a dictionary, opening and closing at
    /// once with no animation. The listener and the events hear of a change only when the set
    /// actually changes.
    /// </summary>
    public class DrawerLayout : ViewGroup
    {
        public const int LockModeUnlocked = 0;
        public const int LockModeLockedClosed = 1;
        public const int LockModeLockedOpen = 2;
        public const int StateIdle = 0;
        public const int StateDragging = 1;
        public const int StateSettling = 2;
        private readonly HashSet<View> _open = new HashSet<View>();
        private readonly Dictionary<View, int> _lockModes = new Dictionary<View, int>();
        private IDrawerListener _listener;

        public DrawerLayout(Context context) : base(context)
        {
        }

        public DrawerLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public interface IDrawerListener : Android.Runtime.IJavaObject
        {
            void OnDrawerClosed(View drawerView);

            void OnDrawerOpened(View drawerView);

            void OnDrawerSlide(View drawerView, float slideOffset);

            void OnDrawerStateChanged(int newState);
        }

        public event EventHandler<DrawerClosedEventArgs> DrawerClosed;

        public event EventHandler<DrawerOpenedEventArgs> DrawerOpened;

        internal bool HasOpenDrawer => _open.Count > 0;

        public void SetDrawerListener(IDrawerListener listener)
        {
            _listener = listener;
        }

        public void SetDrawerLockMode(int lockMode, View drawerView)
        {
            if (drawerView == null)
            {
                return;
            }
            _lockModes[drawerView] = lockMode;
            if (lockMode == LockModeLockedClosed)
            {
                CloseDrawer(drawerView);
            }
            else if (lockMode == LockModeLockedOpen)
            {
                OpenDrawer(drawerView);
            }
        }

        public int GetDrawerLockMode(View drawerView)
        {
            return _lockModes.TryGetValue(drawerView, out var mode) ? mode : LockModeUnlocked;
        }

        public bool IsDrawerOpen(View drawer)
        {
            return _open.Contains(drawer);
        }

        public bool IsDrawerVisible(View drawer)
        {
            return IsDrawerOpen(drawer);
        }

        public void OpenDrawer(View drawerView)
        {
            if (_open.Add(drawerView))
            {
                // Only StateIdle is ever reported, never StateDragging or StateSettling, and the
                // slide offset jumps straight to 1 here (0 on close).
                _listener?.OnDrawerStateChanged(StateIdle);
                _listener?.OnDrawerSlide(drawerView, 1);
                _listener?.OnDrawerOpened(drawerView);
                DrawerOpened?.Invoke(this, new DrawerOpenedEventArgs(drawerView));
            }
        }

        public void CloseDrawer(View drawerView)
        {
            if (_open.Remove(drawerView))
            {
                _listener?.OnDrawerStateChanged(StateIdle);
                _listener?.OnDrawerSlide(drawerView, 0);
                _listener?.OnDrawerClosed(drawerView);
                DrawerClosed?.Invoke(this, new DrawerClosedEventArgs(drawerView));
            }
        }

        public void CloseDrawers()
        {
            foreach (var drawer in _open.ToList())
            {
                CloseDrawer(drawer);
            }
        }

        // The drawer at the start (left) edge, which the home button toggles.
        internal View StartDrawer
        {
            get
            {
                for (var i = 1; i < ChildCount; i++)
                {
                    if (GetChildAt(i).LayoutParameters is LayoutParams p && (p.Gravity == "start" || p.Gravity == "left"))
                    {
                        return GetChildAt(i);
                    }
                }
                return null;
            }
        }

        public override ViewGroup.LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new LayoutParams(Size(attrs, "layout_width"), Size(attrs, "layout_height")) {Gravity = attrs.GetAttributeValue(AndroidNs, "layout_gravity")};
        }

        public new class LayoutParams : ViewGroup.LayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            internal string Gravity { get; set; }
        }

        public class DrawerClosedEventArgs : EventArgs
        {
            public DrawerClosedEventArgs(View drawerView)
            {
                DrawerView = drawerView;
            }

            public View DrawerView { get; }
        }

        public class DrawerOpenedEventArgs : EventArgs
        {
            public DrawerOpenedEventArgs(View drawerView)
            {
                DrawerView = drawerView;
            }

            public View DrawerView { get; }
        }
    }
}
