namespace Client.DataProviders.Portable.Interfaces
{
    using System.Threading.Tasks;

    /// <summary>The OAuth authorization provider interface: hands out the current access token.</summary>
    public interface IOAuthAuthorizationProvider
    {
        /// <summary>The get access token.</summary>
        /// <returns>The <see cref="Task"/>.</returns>
        Task<string> GetAccessToken();
    }
}
