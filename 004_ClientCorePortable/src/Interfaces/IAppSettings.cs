namespace Client.Core.Portable.Interfaces
{
    public interface IAppSettings
    {
        string ServiceUri { get; }

        /// <summary>
        /// Timeout of a server request, in seconds
        /// </summary>
        int RequestTimeout { get; }
    }
}
