/*
 * Plain holder of the signed-in user, the token pair and the two update-suggestion flags, with no
 * logic.
 */
using Client.Core.Portable.Interfaces;

namespace Client.Core.Portable.Classes
{
    public class AppState : IAppState
    {
        public bool IsUserLoggedIn { get; set; }
        public string CurrentUserName { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public bool IsUpdateSuggestionShown { get; set; }
        public bool DontShowUpdateSuggestion { get; set; }
    }
}
