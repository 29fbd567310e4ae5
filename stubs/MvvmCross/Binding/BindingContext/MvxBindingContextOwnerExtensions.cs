// Stand-in for MvvmCross's binding context owner extensions (Cirrious.MvvmCross.Binding.BindingContext).
namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public static class MvxBindingContextOwnerExtensions
    {
        public static MvxFluentBindingDescriptionSet<TOwner, TSource> CreateBindingSet<TOwner, TSource>(this TOwner owner)
            where TOwner : class, IMvxBindingContextOwner
        {
            return new MvxFluentBindingDescriptionSet<TOwner, TSource>(owner);
        }

        public static void ClearAllBindings(this IMvxBindingContextOwner owner)
        {
            if (owner.BindingContext != null)
                owner.BindingContext.ClearAllBindings();
        }
    }
}
