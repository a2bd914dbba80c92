#pragma warning disable 1591

namespace dortelor.game
{
    public static class AppInfo
    {
        public const string COMPANY_NAME = "Dortelor Games, Inc.";

        // GAME PARAMETERS SPECIFIC TO BUILD/STORE
        public const string LONG_GAME_NAME = "One Hand Shooter";
        public const string ICON_NAME = "OHS";
        public const string SHORT_GAME_NAME = "ohs";
        public const string VERSION_NUMBER = "0.2.0";

        public static string GetAppRatingURL()
        {
            return "https://play.google.com/store/apps/details?id=com.dortelorgames.google.ohs";
        }

        //THIS NUMBERS MUST BE THE REAL VERSION NUMBER OF THE BINARY IT'S AIMING TO
        public const string INCREMENTAL_BUILD_VERSION_IOS = VERSION_NUMBER;
        public const int INCREMENTAL_BUILD_VERSION_ANDROID = 2001401;

        // STORES BUNDLE IDENTIFIERS
        public const string BUNDLE_IDENTIFIER_AMAZON = "com.dortelorgames.amazon.ohs";
        public const string BUNDLE_IDENTIFIER_GOOGLE = "com.dortelorgames.google.ohs";
        public const string BUNDLE_IDENTIFIER_IOS = "com.dortelorgames.ios.ohs";
        public const string BUNDLE_IDENTIFIER_UNITY = "com.dortelorgames.unity.ohs";

        // DEVELOPMENT BUNDLE IDENTIFIER
        public const string BUNDLE_IDENTIFIER = "com.dortelorgames.google.ohs";

        #region languages

        // languages that are enabled in game
        public static string[] EnabledLanguages =
        {
            "English",
        };

        // languages that are asian, these need a different kind of font
        public static string[] AsianLanguages =
        {
          "Japanese",
          "Korean",
          "Russian",
          "Chinese_Simplified",
          "Chinese_Traditional",
        };

        #endregion languages
    }

}
