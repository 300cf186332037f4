/*
 * Requests the news feed from WebServiceManager, turns successful JSON text into a NewsCollection
 * and hands it to subscribers of a static event. On failure it logs the error and passes null.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

namespace JaldeNia
{
    public class NewsController
    {
        private NewsCollection m_newsCollection;
        public static Action<NewsCollection> OnNewsArticleDownloaded;

        #region News Retrieving

        public void LoadNews(Action<NewsCollection> callback)
        {
            Singleton<WebServiceManager>.Instance.GetNewsFeed(OnNewsLoadSucess, OnNewsLoadFailure);
            // Removing before adding keeps one subscription per callback, so repeated LoadNews
            // calls from NewsManager's retries do not make its handler fire several times.
            OnNewsArticleDownloaded -= callback;
            OnNewsArticleDownloaded += callback;
        }

        public void OnNewsLoadFailure(string error)
        {
            Debug.LogError(error);
            OnNewsArticleDownloaded?.Invoke(null);
        }

        public void OnNewsLoadSucess(string results)
        {
            m_newsCollection = JsonConvert.DeserializeObject<NewsCollection>(results);
            // Listeners get the deserialized collection, or null if the JSON text was the literal
            // null.
            OnNewsArticleDownloaded?.Invoke(m_newsCollection);
        }





        #endregion
    }
}
