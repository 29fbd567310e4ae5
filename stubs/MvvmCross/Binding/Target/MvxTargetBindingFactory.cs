// Stand-in for MvvmCross's target binding factory registry (Cirrious.MvvmCross.Binding.Bindings.Target):
// a target name is a property of the view (two-way where a change event is registered for it) or an
// event of the view bound to a command.
using System;
using System.Collections.Generic;
using Cirrious.CrossCore;
using Cirrious.MvvmCross.Binding.Bindings;

namespace Cirrious.MvvmCross.Binding.Bindings.Target
{
    public static class MvxTargetBindingFactory
    {
        private static readonly List<Tuple<Type, string, string>> ChangeEvents = new List<Tuple<Type, string, string>>();

        /// <summary>Makes bindings of this property on views of this type two-way, through this event.</summary>
        public static void RegisterChangeEvent(Type viewType, string propertyName, string eventName)
        {
            lock (ChangeEvents)
            {
                ChangeEvents.Add(Tuple.Create(viewType, propertyName, eventName));
            }
        }

        public static IMvxTargetBinding Create(object target, MvxBindingDescription description)
        {
            var property = description.TargetProperty ?? MvxBindingValues.FindProperty(target.GetType(), description.TargetName);
            if (property != null)
            {
                string changeEvent = null;
                lock (ChangeEvents)
                {
                    foreach (var entry in ChangeEvents)
                    {
                        if (entry.Item1.IsInstanceOfType(target) && entry.Item2 == property.Name)
                            changeEvent = entry.Item3;
                    }
                }
                return new MvxPropertyTargetBinding(target, property, changeEvent);
            }

            var targetEvent = target.GetType().GetEvent(description.TargetName);
            if (targetEvent != null)
                return new MvxEventCommandTargetBinding(target, targetEvent);

            Mvx.Warning("Binding: {0} has no property or event {1}", target.GetType().Name, description.TargetName);
            return null;
        }
    }
}
