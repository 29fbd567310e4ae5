namespace Client.UI.Portable.Interfaces
{
    public interface IUriChecker
    {
        /// <summary>
        /// Throws InvalidUriException for a URI that the app does not open
        /// </summary>
        void Check(string uri);
    }
}
