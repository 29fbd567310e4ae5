// Stand-in for MvvmCross's MvxFluentBindingDescriptionSet (Cirrious.MvvmCross.Binding.BindingContext):
// collects Bind(...).For(...).To(...) descriptions and registers them with the owner's binding context on Apply.
using System.Collections.Generic;
using Cirrious.MvvmCross.Binding.Bindings;

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public class MvxFluentBindingDescriptionSet<TOwner, TSource>
        where TOwner : class, IMvxBindingContextOwner
    {
        private readonly TOwner _owner;
        private readonly List<KeyValuePair<object, MvxBindingDescription>> _descriptions = new List<KeyValuePair<object, MvxBindingDescription>>();

        public MvxFluentBindingDescriptionSet(TOwner owner)
        {
            _owner = owner;
        }

        public MvxFluentBindingDescription<TTarget, TSource> Bind<TTarget>(TTarget target)
            where TTarget : class
        {
            // Without a For call, TargetName stays null here, while MvvmCross would use the target
            // type's default binding property.
            var description = new MvxBindingDescription {SourcePath = "", Mode = MvxBindingMode.Default};
            _descriptions.Add(new KeyValuePair<object, MvxBindingDescription>(target, description));
            return new MvxFluentBindingDescription<TTarget, TSource>(description);
        }

        public void Apply()
        {
            foreach (var pair in _descriptions)
                _owner.BindingContext.RegisterBinding(pair.Key, new MvxFullBinding(pair.Key, pair.Value));
            _descriptions.Clear();
        }
    }
}
