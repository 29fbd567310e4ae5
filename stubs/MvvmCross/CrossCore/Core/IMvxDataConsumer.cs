// Stand-in for MvvmCross's IMvxDataConsumer (Cirrious.CrossCore.Core): an object that takes a data context.
namespace Cirrious.CrossCore.Core
{
    public interface IMvxDataConsumer
    {
        object DataContext { get; set; }
    }
}
