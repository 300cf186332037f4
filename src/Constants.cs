/*
 * Shared settings for the launcher: folder and executable names, pass-tier strings, keys for
 * stored login preferences, service URLs and the command-line text handed to a game. Most values
 * are compile-time constants. A few are static properties, so they can be changed at runtime or
 * are rebuilt from other values each time they are read.
 */
namespace JaldeNia
{


    public class Constants
    {
        /// <summary>
        /// Seconds. LoadingManager waits this long before it starts a scene load and again after
        /// activation, so a loading screen stays up at least twice this value (1 second at 0.5)
        /// plus the load itself.
        /// </summary>
        public const float MINIMUM_LOADING_TIME = 0.5f;
        public const string LAUNCHER_FOLDER_NAME = "Launcher";
        public const string JALDENIA_GAME_FOLDER_NAME = "Games/";

        /// <summary>
        /// Unlike the consts around it, this is a settable property, so code can change the folder
        /// at runtime. It starts with the same text as LAUNCHER_FOLDER_NAME.
        /// </summary>
        public static string ADMIN_GAME_FOLDER_NAME { get; set; } = "Launcher";

        public const string LAUNCHER_EXECUTABLE_NAME = "JaldeNiaLauncher.exe";
        public const string BOOT_EXECUTABLE_NAME = "JaldeNiaBoot.exe";
        public const string JALDENIA_RUMBLE_RACE_EXECUTABLE_NAME = "JaldeNiaRumbleRace.exe";
        public const bool SHOW_JALDENIA_NEWS = true;


        public const string CRYSTAL_PASS = "CRYSTAL";
        public const string GOLD_PASS = "GOLD";
        public const string SILVER_PASS = "SILVER";

        public const string LOG_FILE_NAME = "debug_report_pregame.txt";

        public const string REMEMBER_ME_PREF = "PlayFabLoginRemember";
        public const string PLAYFAB_REMEMBER_ME_ID_PREF = "PlayFabIdPassGuid";
        public const string PLAYFAB_AUTH_TYPE_KEY_PREF = "PlayFabAuthType";
        public const string USERNAME_PREF = "USERNAME_KEY";
        public const string PASSWORD_PREF = "PASSWORD_KEY";
        public const string EMAIL_PREF = "EMAIL_KEY";

        public const string FORCE_CLEAR_PLAYERPREF = "CLEAR_PLAYERPREF";

        public const string SILENT_AUTHENTICATION_ERROR = "Silent Authentication by Device failed";
        public static float API_PAGES = 1;
        public static float API_PAGES_SIZE = 50;

        public static readonly string JALDENIA_URL = "https://studio.example";
        public static readonly string FORGOT_PASSOWRD_URL = "https://studio.example/forgot-password";
        public static readonly string JALDENIA_CREATE_ACCOUNT_URL = "https://studio.example/sign-up";
        public static readonly string JALDENIA_PRIVACY_POLICY_URL = "https://www.studio.example/data-protection-declaration";



        /// <summary>
        /// Rebuilt on every read from the current PlayfabManager singleton, so it reflects
        /// credentials set after startup. Each value is wrapped in double quotes so that one
        /// containing spaces stays a single argument: username Ann Lee, password pw and email e
        /// give -username "Ann Lee" -password "pw" -email "e".
        /// </summary>
        public static string GAME_ARGUMENTS => "-username \"" + Singleton<PlayfabManager>.Instance.Username + "\" " +
                                              "-password \"" + Singleton<PlayfabManager>.Instance.Password + "\" " +
                                              "-email \"" + Singleton<PlayfabManager>.Instance.Email + "\"";

        public static string DEFAULT_REMOTE_URL => "https://files.studio.example/game-launcher-prod";
        public static string DEFAULT_API_REMOTE_URL => "https://appgateway-prod-01.studio.example/api-gateway/1/api/wallets";
        public static string TitleId => "YOUR_PLAYFAB_TITLE_ID";
        /// <summary>
        /// This and the two URLs below are joined to DEFAULT_REMOTE_URL on each read, so changing
        /// the base moves all three; each ends in a slash.
        /// </summary>
        public static string NEWS_REMOTE_URL => DEFAULT_REMOTE_URL + "/news/";
        public static string GAME_BUILDS_REMOTE_URL => DEFAULT_REMOTE_URL + "/games/";

        public static string PATCHES_REMOTE_URL => DEFAULT_REMOTE_URL + "/patch/";
    }
}
