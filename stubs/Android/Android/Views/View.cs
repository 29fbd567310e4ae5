// Stand-in for Android's View (Android.Views): a view keeps its id, visibility, focus, layout
// params and events; nothing is measured on its own or drawn. Like Android, a view that is on
// screen may only be changed on the UI thread.
using System;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

namespace Android.Views
{
    public class View : Java.Lang.Object
    {
        public const int NoId = -1;
        internal const string AndroidNs = "http://schemas.android.com/apk/res/android";
        /// <summary>
        /// One focused view for the whole process, across all windows and dialogs; on Android each
        /// window keeps its own focus.
        /// </summary>
        private static View _focused;
        private ViewStates _visibility;
        private bool _enabled = true;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
            if (attrs == null)
            {
                return;
            }
            // Only id, visibility, enabled and contentDescription are taken from the layout;
            // padding, background, focusable and the other attributes Android applies here are
            // ignored.
            var id = Resources.App.Id(attrs.GetAttributeValue(AndroidNs, "id"));
            Id = id == 0 ? NoId : id;
            var visibility = attrs.GetAttributeValue(AndroidNs, "visibility");
            _visibility = visibility == "gone" ? ViewStates.Gone : visibility == "invisible" ? ViewStates.Invisible : ViewStates.Visible;
            _enabled = attrs.GetAttributeBooleanValue(AndroidNs, "enabled", true);
            ContentDescription = Resources.App.Text(attrs.GetAttributeValue(AndroidNs, "contentDescription"));
        }

        public View(Context context, IAttributeSet attrs, int defStyle) : this(context, attrs)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public event EventHandler Click;

        public event EventHandler<KeyEventArgs> KeyPress;

        public event EventHandler<FocusChangeEventArgs> FocusChange;

        public Context Context { get; }

        public int Id { get; set; } = NoId;

        public IViewParent Parent { get; internal set; }

        public View RootView => Parent is View parent ? parent.RootView : this;

        public virtual ViewStates Visibility
        {
            get => _visibility;
            set
            {
                CheckThread();
                _visibility = value;
            }
        }

        public virtual bool Enabled
        {
            get => _enabled;
            set => _enabled = value;
        }

        public string ContentDescription { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public int MeasuredWidth { get; private set; }

        public int MeasuredHeight { get; private set; }

        public bool IsFocused => _focused == this;

        public virtual bool HasFocus => _focused != null && (_focused == this || this is ViewGroup group && group.Contains(_focused));

        public bool IsShown => Visibility == ViewStates.Visible && (Parent == null ? Window != null : Parent is View parent && parent.IsShown);

        public IBinder WindowToken => Window;

        // The window (of an activity or a shown dialog) that the view is in, if any.
        internal Window Window => Parent is View parent ? parent.Window : AttachedTo;

        internal Window AttachedTo { get; set; }

        internal static View Focused => _focused;

        public virtual View FindViewById(int id)
        {
            return Id == id ? this : null;
        }

        public T FindViewById<T>(int id) where T : View
        {
            return (T) FindViewById(id);
        }

        public virtual bool PerformClick()
        {
            if (Click == null)
            {
                return false;
            }
            Click(this, EventArgs.Empty);
            return true;
        }

        /// <summary>
        /// Focus is always taken and true returned; Android refuses, returning false, for a view
        /// that is not focusable, not visible or disabled.
        /// </summary>
        public bool RequestFocus()
        {
            if (_focused == this)
            {
                return true;
            }
            var previous = _focused;
            _focused = this;
            previous?.OnFocusChanged(false);
            OnFocusChanged(true);
            return true;
        }

        public virtual void ClearFocus()
        {
            if (_focused == this)
            {
                _focused = null;
                OnFocusChanged(false);
            }
        }

        public bool Post(Action action)
        {
            Looper.Post(action);
            return true;
        }

        public void StartAnimation(Animation animation)
        {
            Looper.Post(animation.Run);
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec)
        {
            OnMeasure(widthMeasureSpec, heightMeasureSpec);
        }

        /// <summary>
        /// Nothing is scheduled: on Android, Invalidate queues a redraw and RequestLayout a layout
        /// pass.
        /// </summary>
        public void Invalidate()
        {
        }

        public void RequestLayout()
        {
        }

        public void DestroyDrawingCache()
        {
        }

        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
        {
            // The spec's size is used whatever its mode; Android's default uses the suggested
            // minimum size when the mode is Unspecified.
            SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));
        }

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        protected virtual void OnFinishInflate()
        {
        }

        internal virtual void OnFocusChanged(bool gainFocus)
        {
            FocusChange?.Invoke(this, new FocusChangeEventArgs(gainFocus));
        }

        internal void FinishInflate()
        {
            OnFinishInflate();
        }

        internal bool DispatchKey(KeyEvent e)
        {
            if (KeyPress == null)
            {
                return false;
            }
            var args = new KeyEventArgs(true, e.KeyCode, e);
            KeyPress(this, args);
            return args.Handled;
        }

        // Like Android, a view on screen may only be touched on the UI thread.
        internal void CheckThread()
        {
            if (!Looper.OnMainThread && Window != null)
            {
                throw new AndroidRuntimeException("Only the original thread that created a view hierarchy can touch its views.");
            }
        }

        public static class MeasureSpec
        {
            private const int ModeMask = unchecked((int) 0xC0000000);

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode)
            {
                return (size & ~ModeMask) | ((int) mode & ModeMask);
            }

            public static int GetSize(int measureSpec)
            {
                return measureSpec & ~ModeMask;
            }

            public static MeasureSpecMode GetMode(int measureSpec)
            {
                return (MeasureSpecMode) (measureSpec & ModeMask);
            }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }

            public Keycode KeyCode { get; }

            public KeyEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus)
            {
                HasFocus = hasFocus;
            }

            public bool HasFocus { get; }
        }
    }
}
