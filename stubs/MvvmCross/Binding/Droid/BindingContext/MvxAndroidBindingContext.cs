// Stand-in for MvvmCross's MvxAndroidBindingContext (Cirrious.MvvmCross.Binding.Droid.BindingContext):
// inflates a layout through a copy of the holder's inflater whose factory makes each view that carries
// local:MvxBind and registers its bindings here. While it inflates it is the current context, which
// list views made by the layout give to their adapters.
using System;
using Android.Content;
using Android.Views;
using Cirrious.MvvmCross.Binding.BindingContext;

namespace Cirrious.MvvmCross.Binding.Droid.BindingContext
{
    public class MvxAndroidBindingContext : MvxBindingContext, IMvxAndroidBindingContext
    {
        [ThreadStatic]
        private static IMvxAndroidBindingContext _current;

        private readonly Context _context;

        public MvxAndroidBindingContext(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder, object dataContext = null)
            : base(dataContext)
        {
            _context = context;
            LayoutInflaterHolder = layoutInflaterHolder;
        }

        /// <summary>The context that is inflating a layout on this thread, if any.</summary>
        public static IMvxAndroidBindingContext Current
        {
            get { return _current; }
        }

        public IMvxLayoutInflaterHolder LayoutInflaterHolder { get; private set; }

        public View BindingInflate(int resourceId, ViewGroup viewGroup)
        {
            return BindingInflate(resourceId, viewGroup, viewGroup != null);
        }

        public View BindingInflate(int resourceId, ViewGroup viewGroup, bool attachToRoot)
        {
            var inflater = LayoutInflaterHolder.LayoutInflater;
            inflater = inflater.CloneInContext(_context ?? inflater.Context);
            inflater.Factory = new MvxBindingLayoutFactory(this);
            var previous = _current;
            _current = this;
            try
            {
                return inflater.Inflate(resourceId, viewGroup, attachToRoot);
            }
            finally
            {
                _current = previous;
            }
        }
    }
}
