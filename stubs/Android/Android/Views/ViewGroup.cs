// Stand-in for Android's ViewGroup (Android.Views): a view that holds child views.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Util;

namespace Android.Views
{
    public interface IViewParent : Android.Runtime.IJavaObject
    {
    }

    public abstract class ViewGroup : View, IViewParent
    {
        private readonly List<View> _children = new List<View>();

        protected ViewGroup(Context context) : base(context)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected ViewGroup(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs)
        {
        }

        protected ViewGroup(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public int ChildCount => _children.Count;

        public View GetChildAt(int index)
        {
            return index >= 0 && index < _children.Count ? _children[index] : null;
        }

        public int IndexOfChild(View child)
        {
            return _children.IndexOf(child);
        }

        public void AddView(View child)
        {
            AddView(child, -1, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        }

        public void AddView(View child, int index)
        {
            AddView(child, index, child.LayoutParameters ?? GenerateDefaultLayoutParams());
        }

        public void AddView(View child, int width, int height)
        {
            AddView(child, -1, new LayoutParams(width, height));
        }

        public void AddView(View child, LayoutParams @params)
        {
            AddView(child, -1, @params);
        }

        public virtual void AddView(View child, int index, LayoutParams @params)
        {
            CheckThread();
            if (child.Parent != null)
            {
                throw new Java.Lang.IllegalStateException("The specified child already has a parent. You must call removeView() on the child's parent first.");
            }
            child.LayoutParameters = @params;
            child.Parent = this;
            _children.Insert(index < 0 ? _children.Count : index, child);
        }

        public virtual void RemoveView(View view)
        {
            CheckThread();
            if (_children.Remove(view))
            {
                view.Parent = null;
                if (view.HasFocus)
                {
                    Focused.ClearFocus();
                }
            }
        }

        public void RemoveViewAt(int index)
        {
            RemoveView(_children[index]);
        }

        public void RemoveAllViews()
        {
            while (_children.Count > 0)
            {
                RemoveView(_children[_children.Count - 1]);
            }
        }

        public override View FindViewById(int id)
        {
            if (Id == id)
            {
                return this;
            }
            foreach (var child in _children)
            {
                var found = child.FindViewById(id);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        public virtual LayoutParams GenerateLayoutParams(IAttributeSet attrs)
        {
            return new LayoutParams(Size(attrs, "layout_width"), Size(attrs, "layout_height"));
        }

        protected virtual LayoutParams GenerateDefaultLayoutParams()
        {
            return new LayoutParams(LayoutParams.WrapContent, LayoutParams.WrapContent);
        }

        internal bool Contains(View view)
        {
            for (var parent = view.Parent; parent != null; parent = (parent as View)?.Parent)
            {
                if (parent == this)
                {
                    return true;
                }
            }
            return false;
        }

        internal static int Size(IAttributeSet attrs, string name)
        {
            var value = attrs?.GetAttributeValue(AndroidNs, name);
            if (value == "match_parent" || value == "fill_parent")
            {
                return LayoutParams.MatchParent;
            }
            // Units are stripped, not converted: "16dp", "16px" and "16sp" all give 16 with no
            // density scaling, while "16dip", "12.5dp" or a @dimen reference fail to parse and
            // fall back to WrapContent; Android resolves each to pixels, and a missing
            // layout_width or layout_height throws there instead of defaulting.
            return int.TryParse(value?.TrimEnd('d', 'p', 'x', 's'), out var size) ? size : LayoutParams.WrapContent;
        }

        public class LayoutParams : Java.Lang.Object
        {
            public const int FillParent = -1;
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
                Width = width;
                Height = height;
            }

            public int Width { get; set; }

            public int Height { get; set; }
        }
    }
}
