using System;
using System.Collections;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine;

namespace JaldeNia
{
    public class WebServiceManager : Singleton<WebServiceManager>
    {
        private static readonly HttpClient s_client = new HttpClient();

        [SerializeField] private string m_newsUrl = Constants.NEWS_REMOTE_URL;

        public void GetNewsFeed(Action<string> onSuccess, Action<string> onFailure)
        {
            StartCoroutine(GetRequest(m_newsUrl, onSuccess, onFailure));
        }

        #region CoRoutines

        private IEnumerator GetRequest(string url, Action<string> onSuccess, Action<string> onFailure)
        {
            Task<string> request = s_client.GetStringAsync(url);
            do
            {
                yield return null;
            }
            while (!request.IsCompleted);

            if (request.IsCompletedSuccessfully)
            {
                onSuccess(request.Result);
            }
            else
            {
                onFailure(request.Exception.GetBaseException().Message);
            }
        }

        #endregion
    }
}
