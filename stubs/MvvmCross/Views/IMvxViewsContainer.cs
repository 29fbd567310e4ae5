// Stand-in for MvvmCross's IMvxViewsContainer (Cirrious.MvvmCross.Views): which view shows which view model.
using System;
using System.Collections.Generic;

namespace Cirrious.MvvmCross.Views
{
    public interface IMvxViewsContainer
    {
        void Add(Type viewModelType, Type viewType);

        void AddAll(IDictionary<Type, Type> viewModelViewLookup);

        Type GetViewType(Type viewModelType);
    }
}
