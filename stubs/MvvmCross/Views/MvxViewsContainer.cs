// Stand-in for MvvmCross's views container (Cirrious.MvvmCross.Views): a view model type to view type map.
using System;
using System.Collections.Generic;

namespace Cirrious.MvvmCross.Views
{
    public class MvxViewsContainer : IMvxViewsContainer
    {
        private readonly Dictionary<Type, Type> _lookup = new Dictionary<Type, Type>();

        public void Add(Type viewModelType, Type viewType)
        {
            lock (_lookup)
            {
                _lookup[viewModelType] = viewType;
            }
        }

        public void AddAll(IDictionary<Type, Type> viewModelViewLookup)
        {
            foreach (var pair in viewModelViewLookup)
                Add(pair.Key, pair.Value);
        }

        public Type GetViewType(Type viewModelType)
        {
            lock (_lookup)
            {
                Type viewType;
                if (_lookup.TryGetValue(viewModelType, out viewType))
                    return viewType;
            }
            // Only explicit registrations count here; MvvmCross also asks its secondary and
            // last-resort view finders before throwing KeyNotFoundException.
            throw new KeyNotFoundException("No view registered for " + viewModelType.FullName);
        }

        /// <summary>The view model type that this view shows, or null.</summary>
        public Type FindViewModelType(Type viewType)
        {
            lock (_lookup)
            {
                foreach (var pair in _lookup)
                {
                    if (pair.Value == viewType)
                        return pair.Key;
                }
            }
            return null;
        }
    }
}
