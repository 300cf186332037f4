using System;
using PlayFab;
using PlayFab.ClientModels;

namespace JaldeNia
{
    public class PlayfabManager : Singleton<PlayfabManager>
    {
        public static Action<RegisterDataResult> OnRegisterResult;

        public string Username { get; set; }
        public string Password { get; set; }
        public string Email { get; set; }
        public AuthTypes AuthType { get; set; }

        public void Authenticate()
        {
            if (AuthType == AuthTypes.RegisterPlayFabAccount)
            {
                RegisterPlayFabAccount();
            }
        }

        private void RegisterPlayFabAccount()
        {
            var request = new RegisterPlayFabUserRequest
            {
                Username = Username,
                Email = Email,
                Password = Password
            };
            PlayFabClientAPI.RegisterPlayFabUser(request,
                result => OnRegisterResult?.Invoke(new RegisterDataResult { result = true, message = "Registered " + result.Username }),
                error => OnRegisterResult?.Invoke(new RegisterDataResult { result = false, message = error.ErrorMessage }));
        }
    }
}
