// The host's part, done here in place of the Unity engine and the editor's assets: it registers the Initialization
// prefab, has the start-up called, builds the launcher scene and runs frames until the news are in.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using IxroVel;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace JaldeNia.Example
{
    public static class Launcher
    {
        // Usage: example [news address]
        public static void Main(string[] args)
        {
            bool newsIn = false;
            NewsManager.OnNewsArticleDownloaded += downloaded =>
            {
                if (downloaded)
                {
                    Singleton<NewsManager>.Instance.News.News.ForEach(news => Console.WriteLine(news + "\n"));
                    newsIn = true;
                }
            };
            Boot(args.Length > 0 ? args[0] : null);
            for (int frame = 0; frame < 600 && !newsIn; frame++)
            {
                EngineHost.Frame(1 / 60f);
                Thread.Sleep(16);
            }
        }

        public static void Boot(string newsUrl)
        {
            EngineHost.RegisterPrefab("Initialization", () => BuildInitialization(newsUrl));
            EngineHost.Start(typeof(NewsManager).Assembly);
            BuildScene();
        }

        // The Initialization prefab, built inactive with its values set, as the engine deserialises it.
        private static GameObject BuildInitialization(string newsUrl)
        {
            var root = new GameObject("Initialization");
            root.SetActive(false);

            var loading = Child(root, "LoadingManager");
            var loadingCanvas = loading.AddComponent<Canvas>();
            loadingCanvas.enabled = false;
            Set(loading.AddComponent<LoadingManager>(), ("m_loadingCanvas", loadingCanvas),
                ("m_message", Child(loading, "Message").AddComponent<TextMeshProUGUI>()),
                ("m_version", Child(loading, "Version").AddComponent<TextMeshProUGUI>()));

            Child(root, "NewsManager").AddComponent<NewsManager>();

            var notifications = Child(root, "NotificationManager");
            var notificationManager = notifications.AddComponent<NotificationManager>();
            var notificationPanel = Child(notifications, "NotificationUI");
            notificationPanel.SetActive(false);
            notificationManager.notificationUI = notificationPanel.AddComponent<NotificationUI>();
            Set(notificationManager.notificationUI, ("m_body", Child(notificationPanel, "Body").AddComponent<TextMeshProUGUI>()));
            Set(notificationManager, ("m_cancelButton", Child(notificationPanel, "CancelButton").AddComponent<Button>().gameObject),
                ("m_animator", notifications.AddComponent<Animator>()),
                ("m_notifications", new List<NotificationSO>
                {
                    Set(ScriptableObject.CreateInstance<NotificationSO>(), ("id", 1), ("duration", 3f), ("textBody", "Welcome back!")),
                    Set(ScriptableObject.CreateInstance<NotificationSO>(), ("id", 2), ("type", NotificationSO.NotificationType.Confirmation),
                        ("stay", true), ("duration", 3f), ("textBody", "Cancel the download?"))
                }));

            Child(root, "PlayfabManager").AddComponent<PlayfabManager>();
            var webService = Child(root, "WebServiceManager").AddComponent<WebServiceManager>();
            if (newsUrl != null)
            {
                Set(webService, ("m_newsUrl", newsUrl));
            }

            var tooltips = Child(root, "TooltipSystem");
            var canvasScaler = tooltips.AddComponent<CanvasScaler>();
            canvasScaler.referenceResolution = new Vector2(1920, 1080);
            var tooltip = Child(tooltips, "UITooltip");
            tooltip.transform.rect = new Rect(0, 0, 300, 120);
            var uiTooltip = tooltip.AddComponent<UITooltip>();
            Set(uiTooltip, ("m_headerField", Child(tooltip, "Header").AddComponent<TextMeshProUGUI>()),
                ("m_contentField", Child(tooltip, "Content").AddComponent<TextMeshProUGUI>()),
                ("m_layoutElement", tooltip.AddComponent<LayoutElement>()), ("m_characterWrapLimit", 80),
                ("m_toolTipRectTransform", tooltip.transform), ("canvasScaler", canvasScaler));
            Set(tooltips.AddComponent<TooltipSystem>(), ("m_canvasGroup", tooltips.AddComponent<CanvasGroup>()), ("m_tooltip", uiTooltip));
            return root;
        }

        // The launcher scene: the login and sign-up panels, the sign-up form, and a tooltip on its continue button.
        public static void BuildScene()
        {
            var root = new GameObject("Launcher");
            root.SetActive(false);
            Child(root, "EventSystem").AddComponent<EventSystem>();
            var login = Child(root, "Login");
            login.SetActive(false);
            var signUp = Child(root, "SignUp");
            Set(root.AddComponent<LauncherUI>(), ("m_loginPanel", login), ("m_signUpPanel", signUp));

            var form = signUp.AddComponent<SignUpUI>();
            foreach (string field in new[] { "FirstName", "LastName", "DisplayName", "Email", "Password" })
            {
                var input = Child(signUp, field).AddComponent<TMP_InputField>();
                input.contentType = field == "Password" ? TMP_InputField.ContentType.Password : TMP_InputField.ContentType.Standard;
                var error = Child(signUp, field + "Error");
                error.SetActive(false);
                Set(form, ($"m_{field}Input", input), ($"m_{field}InputError", error));
            }
            var continueButton = Child(signUp, "Continue").AddComponent<Button>();
            Set(continueButton.gameObject.AddComponent<Tooltip>(), ("m_header", "Sign up"), ("m_content", "Creates your account."));
            Set(form, ("m_eulaText", Child(signUp, "EulaText").AddComponent<TextMeshProUGUI>()),
                ("m_eulaToggle", Child(signUp, "Eula").AddComponent<Toggle>()),
                ("m_newsLetterToggle", Child(signUp, "NewsLetter").AddComponent<Toggle>()), ("m_continueButton", continueButton));
            Child(signUp, "ShowPassword").AddComponent<Toggle>().onValueChanged.AddListener(form.ShowPasswordToggle);
            root.SetActive(true);
        }

        private static GameObject Child(GameObject parent, string name)
        {
            var child = new GameObject(name);
            child.transform.SetParent(parent.transform);
            return child;
        }

        // Sets serialized fields, private ones too, as the engine does when it deserialises an object.
        private static T Set<T>(T target, params (string field, object value)[] values)
        {
            foreach (var (field, value) in values)
            {
                target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
            }
            return target;
        }
    }
}
