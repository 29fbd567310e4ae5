// Stand-in for MvvmCross's MvxListItemView (Cirrious.MvvmCross.Binding.Droid.Views): a frame holding the
// item template inflated with its own binding context, whose data context is the row's item.
using Android.Content;
using Android.Widget;
using Cirrious.MvvmCross.Binding.BindingContext;
using Cirrious.MvvmCross.Binding.Droid.BindingContext;

namespace Cirrious.MvvmCross.Binding.Droid.Views
{
    public class MvxListItemView : FrameLayout, IMvxListItemView, IMvxBindingContextOwner
    {
        public MvxListItemView(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext, int templateId)
            : base(context)
        {
            TemplateId = templateId;
            var bindingContext = new MvxAndroidBindingContext(context, layoutInflaterHolder, dataContext);
            BindingContext = bindingContext;
            bindingContext.BindingInflate(templateId, this);
        }

        public int TemplateId { get; private set; }

        public IMvxBindingContext BindingContext { get; set; }

        public object DataContext
        {
            get { return BindingContext.DataContext; }
            set { BindingContext.DataContext = value; }
        }
    }
}
