// Stand-in for Android's menus (Android.Views): IMenu, IMenuItem and MenuInflater over the app's
// menu XML (Resources/menu, see Resources.cs). Items keep their state; an item's
// actionViewClass (e.g. android.widget.SearchView) is made as its action view.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;

namespace Android.Views
{
    public interface IMenu : Android.Runtime.IJavaObject
    {
        bool HasVisibleItems { get; }

        IMenuItem Add(int groupId, int itemId, int order, string title);

        IMenuItem FindItem(int id);

        IMenuItem GetItem(int index);

        int Size();

        void Clear();
    }

    public interface IMenuItem : Android.Runtime.IJavaObject
    {
        int ItemId { get; }

        Java.Lang.ICharSequence TitleFormatted { get; }

        bool IsVisible { get; }

        bool IsEnabled { get; }

        bool IsCheckable { get; }

        bool IsChecked { get; }

        View ActionView { get; }

        IMenuItem SetTitle(string title);

        IMenuItem SetVisible(bool visible);

        IMenuItem SetEnabled(bool enabled);

        IMenuItem SetCheckable(bool checkable);

        IMenuItem SetChecked(bool @checked);

        IMenuItem SetActionView(View view);
    }

    public class MenuInflater : Java.Lang.Object
    {
        private readonly Context _context;

        public MenuInflater(Context context)
        {
            _context = context;
        }

        public void Inflate(int menuRes, IMenu menu)
        {
            // Descendants flattens the file, so items of a <menu> nested in an <item> land in this
            // same menu; Android builds a submenu for them. Group and orderInCategory attributes
            // are not read.
            var items = Resources.App.Xml("menu", menuRes).Root.Descendants().Where(e => e.Name.LocalName == "item");
            foreach (var element in items)
            {
                var attrs = new LayoutInflater.Attributes(element);
                var item = menu.Add(0, Resources.App.Id(attrs.GetAttributeValue(null, "id")), menu.Size(), Resources.App.Text(attrs.GetAttributeValue(null, "title")))
                    .SetVisible(attrs.GetAttributeBooleanValue(null, "visible", true))
                    .SetEnabled(attrs.GetAttributeBooleanValue(null, "enabled", true))
                    .SetCheckable(attrs.GetAttributeBooleanValue(null, "checkable", false))
                    .SetChecked(attrs.GetAttributeBooleanValue(null, "checked", false));
                var actionView = attrs.GetAttributeValue(null, "actionViewClass");
                if (actionView != null)
                {
                    item.SetActionView((View) Activator.CreateInstance(LayoutInflater.FindType(actionView), _context));
                }
                var actionLayout = attrs.GetAttributeValue(null, "actionLayout");
                if (actionLayout != null)
                {
                    item.SetActionView(LayoutInflater.From(_context).Inflate(Resources.App.Id(actionLayout), null));
                }
            }
        }
    }

    internal sealed class MenuBuilder : Java.Lang.Object, IMenu
    {
        private readonly List<IMenuItem> _items = new List<IMenuItem>();

        public bool HasVisibleItems => _items.Any(i => i.IsVisible);

        public IMenuItem Add(int groupId, int itemId, int order, string title)
        {
            // groupId and order are dropped: items stay in insertion order and FindItem finds the
            // first match, whereas Android sorts items by order and keeps each item's group.
            var item = new MenuItem(itemId, title);
            _items.Add(item);
            return item;
        }

        public IMenuItem FindItem(int id)
        {
            return _items.FirstOrDefault(i => i.ItemId == id);
        }

        public IMenuItem GetItem(int index)
        {
            return _items[index];
        }

        public int Size()
        {
            return _items.Count;
        }

        public void Clear()
        {
            _items.Clear();
        }
    }

    internal sealed class MenuItem : Java.Lang.Object, IMenuItem
    {
        public MenuItem(int itemId, string title)
        {
            ItemId = itemId;
            SetTitle(title);
        }

        public int ItemId { get; }

        public Java.Lang.ICharSequence TitleFormatted { get; private set; }

        public bool IsVisible { get; private set; } = true;

        public bool IsEnabled { get; private set; } = true;

        public bool IsCheckable { get; private set; }

        public bool IsChecked { get; private set; }

        public View ActionView { get; private set; }

        public IMenuItem SetTitle(string title)
        {
            TitleFormatted = title == null ? null : new Java.Lang.String(title);
            return this;
        }

        public IMenuItem SetVisible(bool visible)
        {
            IsVisible = visible;
            return this;
        }

        public IMenuItem SetEnabled(bool enabled)
        {
            IsEnabled = enabled;
            return this;
        }

        public IMenuItem SetCheckable(bool checkable)
        {
            IsCheckable = checkable;
            return this;
        }

        public IMenuItem SetChecked(bool @checked)
        {
            IsChecked = @checked;
            return this;
        }

        public IMenuItem SetActionView(View view)
        {
            ActionView = view;
            return this;
        }
    }
}
