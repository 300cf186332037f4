// Stand-in for the PlayFab sign-in service's client (PlayFab, PlayFab.ClientModels): the accounts are kept in memory for
// the run; a new username registers, and a username or email that is taken is refused with a message.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;

namespace PlayFab.ClientModels
{
    public class RegisterPlayFabUserRequest
    {
        public string Username;
        public string Email;
        public string Password;
    }

    public class RegisterPlayFabUserResult
    {
        public string PlayFabId;
        public string Username;
    }
}

namespace PlayFab
{
    public class PlayFabError { public string ErrorMessage; }

    public static class PlayFabClientAPI
    {
        private static readonly List<RegisterPlayFabUserRequest> s_accounts = new List<RegisterPlayFabUserRequest>();

        public static void RegisterPlayFabUser(RegisterPlayFabUserRequest request, Action<RegisterPlayFabUserResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            string taken = s_accounts.Exists(a => a.Username == request.Username) ? "Username not available"
                : s_accounts.Exists(a => a.Email == request.Email) ? "Email address not available" : null;
            if (taken != null)
            {
                errorCallback(new PlayFabError { ErrorMessage = taken });
                return;
            }
            s_accounts.Add(request);
            resultCallback(new RegisterPlayFabUserResult { PlayFabId = Guid.NewGuid().ToString("N"), Username = request.Username });
        }
    }
}
