// Part of the MvvmCross binding stand-in: a .NET item handed out where Android wants a Java object.
namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    internal class MvxJavaContainer : Java.Lang.Object
    {
        public MvxJavaContainer(object item)
        {
            Item = item;
        }

        public object Item { get; private set; }

        public override string ToString()
        {
            return Item == null ? "" : Item.ToString();
        }
    }
}
