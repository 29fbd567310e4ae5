namespace Client.Security.Portable.Interfaces
{
    /// <summary>
    /// Device side of the software key: building it initializes the key service for this device.
    /// </summary>
    public interface ISoftwareKeyServiceEnvironment
    {
    }
}
