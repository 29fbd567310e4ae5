// Stand-in for MvvmCross's IMvxListItemView (Cirrious.MvvmCross.Binding.Droid.Views): a list row inflated
// from an item template and bound to its item.
namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    public interface IMvxListItemView
    {
        int TemplateId { get; }

        object DataContext { get; set; }
    }
}
