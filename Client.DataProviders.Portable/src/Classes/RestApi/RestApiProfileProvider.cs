/*
 * Maps profile operations onto an injected IRestApi under the api/profiles path: GET to list all
 * profiles or fetch one by id, POST to create one, and DELETE to remove one. The class keeps no
 * state beyond the client, so each method sends one independent awaited request.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Client.DataProviders.Portable.Interfaces;
using Portable.Core.Models;

namespace Client.DataProviders.Portable.Classes.RestApi
{
    public class RestApiProfileProvider : IProfileProvider
    {
        private readonly IRestApi _restApi;

        public RestApiProfileProvider(IRestApi restApi)
        {
            _restApi = restApi;
        }

        public async Task<List<Profile>> Get()
        {
            return await _restApi.Get<List<Profile>>("api/profiles");
        }

        public async Task<Profile> Get(string id)
        {
            // The anonymous object's member takes its name from the parameter, matching the {id}
            // placeholder in the template, so the two names must stay in step.
            return await _restApi.Get<Profile>(_restApi.Url("api/profiles/{id}", new { id }));
        }

        public async Task<Profile> CreateWithPassword(string login, string password, AuthorizationInfo authorizationInfo)
        {
            // Login, password and authorization info travel together in one ProfileCreate body,
            // and the response is read back as the created Profile.
            var profileCreate = new ProfileCreate
            {
                Login = login,
                Password = password,
                AuthorizationInfo = authorizationInfo,
            };
            return await _restApi.Post<Profile>("api/profiles", profileCreate);
        }

        public async Task Delete(string id)
        {
            await _restApi.Delete(_restApi.Url("api/profiles/{id}", new { id }));
        }
    }
}
