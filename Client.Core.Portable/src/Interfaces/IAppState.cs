/*
 * Session state: sign-in status, user name, token pair and update-suggestion flags, saved through
 * IAppEnvironment.SaveState.
 */
namespace Client.Core.Portable.Interfaces
{
    public interface IAppState
    {
        bool IsUserLoggedIn { get; set; }
        string CurrentUserName { get; set; }
        string AccessToken { get; set; }
        string RefreshToken { get; set; }
        bool IsUpdateSuggestionShown { get; set; }
        bool DontShowUpdateSuggestion { get; set; }
    }
}
