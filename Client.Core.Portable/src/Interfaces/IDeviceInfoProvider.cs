namespace Client.Core.Portable.Interfaces
{
    public interface IDeviceInfoProvider
    {
        byte[] GetData();
    }
}
