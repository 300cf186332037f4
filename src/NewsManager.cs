/*
 * Keeps fetching news until one request succeeds. While a fetch is wanted, Update counts a timer
 * down; at zero it resets the timer to 8 seconds and starts a coroutine that clears the flag and
 * asks NewsController to load. OnNewsLoadCallback then either stores the collection and stops, or
 * sets the flag again so the countdown resumes. Listeners of the static event receive true or
 * false for each result.
 */
using System;
using System.Collections;
using UnityEngine;

namespace JaldeNia
{
    public class NewsManager : Singleton<NewsManager>
    {
        public static Action<bool> OnNewsArticleDownloaded;

        private NewsController m_newsController;
        [SerializeField] private NewsCollection m_news;
        public NewsCollection News => m_news;
        private bool m_shouldRetrieveNews = true;

        private float m_retryTimer = 0;

        private void Start()
        {
            m_newsController = new();
            m_shouldRetrieveNews = true;
            m_retryTimer = 0;
        }

        private void Update()
        {
            if (!m_shouldRetrieveNews)
            {
                return;
            }
            // The timer starts at 0, so the first Update requests at once. It only runs while the
            // flag is set, so after a failure the next try comes about 8 seconds after that
            // failure.
            m_retryTimer -= Time.deltaTime;

            if (m_retryTimer <= 0)
            {
                m_retryTimer = 8;
                try
                {
                    StartCoroutine(LoadNews());
                }
                catch (Exception e)
                {
                    Debug.LogWarning(e.Message ?? "");

                }
            }
        }

        public void OnNewsLoadCallback(NewsCollection results)
        {
            if (results == null)
            {
                m_shouldRetrieveNews = true;
                OnNewsArticleDownloaded?.Invoke(false);
                return;
            }
            m_news = results;
            m_shouldRetrieveNews = false;
            OnNewsArticleDownloaded?.Invoke(true);
        }



        #region CoRoutines

        private IEnumerator LoadNews()
        {
            // Clearing the flag stops Update from starting another request while this one is
            // pending; a null result sets it back.
            m_shouldRetrieveNews = false;
            m_newsController.LoadNews(OnNewsLoadCallback);
            yield return new WaitForSeconds(1);
        }

        #endregion



    }
}
