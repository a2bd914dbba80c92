/// <summary>
/// Static strings for the sport code, the game id and the CDN host.
/// </summary>
public static class SkyConfig
{
    public static string sport = "ohs";
    public static string gameID = "YOUR_GAME_ID";

    //ServerInfo
    public static string cdnHost = "http://cdn.example/";
}
