// Stand-in for Android's ClipboardManager and ClipData (Android.Content): one clipboard for the device.
namespace Android.Content
{
    public class ClipboardManager : Java.Lang.Object
    {
        internal static readonly ClipboardManager Instance = new ClipboardManager();

        private ClipboardManager()
        {
        }

        public ClipData PrimaryClip { get; set; }

        public bool HasPrimaryClip => PrimaryClip != null;
    }

    public class ClipData : Java.Lang.Object
    {
        private readonly Item _item;

        private ClipData(string label, Item item)
        {
            Label = label;
            _item = item;
        }

        public string Label { get; }

        public int ItemCount => 1;

        public static ClipData NewPlainText(string label, string text)
        {
            return new ClipData(label, new Item(text));
        }

        public Item GetItemAt(int index)
        {
            // The index is ignored, so any index gives the one item, where Android throws for an
            // index out of range.
            return _item;
        }

        public class Item : Java.Lang.Object
        {
            public Item(string text)
            {
                Text = text;
            }

            public string Text { get; }
        }
    }
}
