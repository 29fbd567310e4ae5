/*
 * Stores user credentials as JSON strings in a private Android SharedPreferences file, one entry
 * per user. Save, get and remove each reopen the preferences. Each wraps any failure in a
 * UserCredentialsException with its own error code, passing the original exception along.
 */
using Android.Content;
using Client.Core.Portable.Exceptions;
using Client.Core.Portable.Interfaces;
using Client.Core.Portable.Models;
using Newtonsoft.Json;
using Cirrious.CrossCore;
using Cirrious.CrossCore.Droid;
using Portable.Localization;

namespace Client.Core.Android.Classes
{
    public class UserCredentialsManager: IUserCredentialsManager, IUserCredentialsProvider
    {
        /// <summary>
        /// Name of the preferences file that every stored user shares.
        /// </summary>
        public const string PreferencesName = "Pelteno";
        /// <summary>
        /// Prefix joined directly to the user name, so user "bob" is stored under
        /// "UserCredentialsbob".
        /// </summary>
        public const string UserCredentialsKey = "UserCredentials";
        private readonly Context _applicationContext;

        public UserCredentialsManager(IMvxAndroidGlobals globals)
        {
            // Uses the application context rather than an activity context.
            _applicationContext = globals.ApplicationContext;
        }

        public void SaveCredentials(UserCredentials credentials)
        {
            try
            {
                var sharedPreferences = _applicationContext.GetSharedPreferences(PreferencesName, FileCreationMode.Private);

                var cred = JsonConvert.SerializeObject(credentials);

                // Commit writes synchronously, and its result is not checked. The key comes from
                // credentials.UserName, so null credentials fail here and are reported as a saving
                // failure.
                sharedPreferences.Edit().PutString(UserCredentialsKey + credentials.UserName, cred).Commit();
            }
            catch (System.Exception e)
            {
                throw new UserCredentialsException(ErrorCodes.UserCredentialsSavingFailed, e);
            }
        }

        public UserCredentials GetCredentials(string userName)
        {
            try
            {
                var sharedPreferences = _applicationContext.GetSharedPreferences(PreferencesName, FileCreationMode.Private);

                // The null default marks a missing entry, for which the method returns null
                // instead of throwing.
                var cred = sharedPreferences.GetString(UserCredentialsKey + userName, null);

                return cred != null ? JsonConvert.DeserializeObject<UserCredentials>(cred) : null;
            }
            catch (System.Exception e)
            {
                throw new UserCredentialsException(ErrorCodes.UserCredentialsGettingFailed, e);
            }
        }

        public void RemoveCredentials(string userName)
        {
            try
            {
                var sharedPreferences = _applicationContext.GetSharedPreferences(PreferencesName, FileCreationMode.Private);

                // Removing a key that is not present is not an error.
                sharedPreferences.Edit().Remove(UserCredentialsKey + userName).Commit();
            }
            catch (System.Exception e)
            {
                throw new UserCredentialsException(ErrorCodes.UserCredentialsRemovingFailed, e);
            }
        }
    }
}
