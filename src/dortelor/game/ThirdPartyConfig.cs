#pragma warning disable 1591

namespace dortelor.game
{
    public static class ThirdPartyConfig
    {
        public const int SWRVE_SANDBOX_APP_ID = 0;
        public const string SWRVE_SANDBOX_API_KEY = "YOUR_SANDBOX_API_KEY";

        public const int SWRVE_PRODUCTION_APP_ID = 0;
        public const string SWRVE_PRODUCTION_API_KEY = "YOUR_PRODUCTION_API_KEY";

        public const string SWRVE_GCMSENDER_ID = "YOUR_GCM_SENDER_ID";

        public const string WINS_LEADERBOARD_ID = "YOUR_LEADERBOARD_ID";

        /**
         * appId of the game on Sky
         */
        public static string GameId { get { return SkyConfig.gameID; } }

        public static string Vendor { get { return "GooglePlay"; } }

        public static string GetTeamId()
        {
            return string.Empty;
        }

        /*
         * Path to the fallback font, relative to Resources folder
         */
        public static string FallbackFontResourcePath = "dortelor/fonts/AVENGEANCE MIGHTIEST AVENGER_0 SDF";
    }
}
