// Stand-in for MvvmCross's MvxBindingMode (Cirrious.MvvmCross.Binding).
namespace Cirrious.MvvmCross.Binding
{
    public enum MvxBindingMode
    {
        Default,
        TwoWay,
        OneWay,
        OneTime,
        OneWayToSource
    }
}
