/*
 * Checks launcher start-up. A normal Boot logs the load of the initialization prefab and creates
 * the loading and account singletons. Building the scene without that prefab logs a warning,
 * leaves the loading manager null and still creates the launcher UI. The last test traces the
 * timed load of the menu scene through its messages, the scene switch and the hiding of the
 * loading canvas.
 */
using JaldeNia.Example;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace JaldeNia.Tests
{
    public class StartUpTests : LauncherTest
    {
        [Fact]
        public void Start_up_instantiates_the_Initialization_prefab()
        {
            Launcher.Boot(ClosedNewsUrl);

            Assert.Contains("Load Initialize", m_log.ToString());
            Assert.True(Singleton<LoadingManager>.Instance);
            Assert.True(Singleton<PlayfabManager>.Instance);
        }

        [Fact]
        public void Start_up_without_the_prefab_warns_and_goes_on()
        {
            // This path skips Boot: the engine is started with the assembly and the scene is built
            // by hand, and the test expects the prefab to be missing here.
            EngineHost.Start(typeof(NewsManager).Assembly);
            Launcher.BuildScene();
            Run(0.1f);

            Assert.Contains("Initialization Prefab not found", m_log.ToString());
            Assert.Null(Singleton<LoadingManager>.Instance);
            Assert.True(Singleton<LauncherUI>.Instance);
        }

        [Fact]
        public void LoadScene_shows_the_loading_screen_while_the_menu_loads()
        {
            Launcher.Boot(ClosedNewsUrl);
            var loading = Singleton<LoadingManager>.Instance;
            var canvas = Field<Canvas>(loading, "m_loadingCanvas");
            var message = Field<TMPro.TextMeshProUGUI>(loading, "m_message");

            loading.LoadScene(LoadingManager.SceneIndex.MENU);
            // The canvas is enabled and the version filled in straight away, before any frame
            // runs.
            Assert.True(canvas.enabled);
            Assert.Equal(Application.version, Field<TMPro.TextMeshProUGUI>(loading, "m_version").text);

            // With 0.25 s frames the first message shows after two frames while scene 0 is still
            // active. The third frame changes the message, and the fourth activates the menu scene
            // with the launcher UI gone but the canvas still up. The fifth hides the canvas.
            Run(0.5f, 0.25f);
            Assert.Equal("Preparing everything", message.text);
            Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
            Run(0.25f, 0.25f);
            Assert.Equal("Summoning Nanos", message.text);
            Run(0.25f, 0.25f);
            Assert.Equal((int)LoadingManager.SceneIndex.MENU, SceneManager.GetActiveScene().buildIndex);
            Assert.Null(Singleton<LauncherUI>.Instance);
            Assert.True(canvas.enabled);
            Run(0.25f, 0.25f);
            Assert.False(canvas.enabled);
            Assert.True(Singleton<NewsManager>.Instance);
            Assert.True(Singleton<NotificationManager>.Instance);
        }
    }
}
