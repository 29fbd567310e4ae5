// Stand-in for MvvmCross's IMvxUpdateableBinding (Cirrious.MvvmCross.Binding.Bindings): a binding whose
// source follows the data context that it is given.
using System;

namespace Cirrious.MvvmCross.Binding.Bindings
{
    public interface IMvxUpdateableBinding : IDisposable
    {
        object DataContext { get; set; }
    }
}
