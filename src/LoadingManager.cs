/*
 * Shows a loading canvas while a scene loads in the background. LoadScene turns the canvas on,
 * writes the application version and starts a coroutine. The coroutine waits a minimum time,
 * starts an async load with activation held back, and allows activation once progress reaches 0.9.
 * It then shows a second message, waits again and hides the canvas.
 */
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace JaldeNia
{
    public class LoadingManager : Singleton<LoadingManager>
    {
        /// <summary>
        /// Values are scene build indices; LoadScene casts them to int before loading.
        /// </summary>
        public enum SceneIndex
        {
            MENU = 1,
            LOBBY = 2
        }

        [SerializeField] private Canvas m_loadingCanvas;
        [SerializeField] private TextMeshProUGUI m_message;
        [SerializeField] private TextMeshProUGUI m_version;

        private string[] messages = new string[]
        {
            "Preparing everything",
            "Summoning Nanos"
        };



        #region CoRoutines

        public void LoadScene(SceneIndex scene)
        {
            ActivateLoadingScreen();
            StartCoroutine(AsyncSceneLoad((int)scene));
            m_version.SetText(Application.version);

        }

        public void ActivateLoadingScreen()
        {
            m_loadingCanvas.enabled = true;
        }

        public void DeactivateLoadingScreen()
        {
            m_loadingCanvas.enabled = false;
        }

        IEnumerator AsyncSceneLoad(int scene)
        {
            yield return new WaitForSeconds(Constants.MINIMUM_LOADING_TIME);
            AsyncOperation loaded = SceneManager.LoadSceneAsync(scene);
            loaded.allowSceneActivation = false;

            m_message.SetText(messages[0]);
            while (!loaded.isDone)
            {
                // While allowSceneActivation is false, Unity halts progress at 0.9 and isDone
                // stays false, so without this check the loop would never end.
                if (loaded.progress >= 0.9f)
                {
                    loaded.allowSceneActivation = true;
                    break;
                }

                yield return null;
            }

            m_message.SetText(messages[1]);
            yield return new WaitForSeconds(Constants.MINIMUM_LOADING_TIME);

            DeactivateLoadingScreen();





        }


        #endregion



    } 
    

}
