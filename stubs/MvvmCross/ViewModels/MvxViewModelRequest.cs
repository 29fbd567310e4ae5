// Stand-in for MvvmCross's MvxViewModelRequest (Cirrious.MvvmCross.ViewModels): which view model a view is asked for.
using System;

namespace Cirrious.MvvmCross.ViewModels
{
    public class MvxViewModelRequest
    {
        public MvxViewModelRequest(Type viewModelType)
        {
            ViewModelType = viewModelType;
        }

        public Type ViewModelType { get; private set; }
    }
}
