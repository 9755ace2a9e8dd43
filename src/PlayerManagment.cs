/// <summary>
/// Shared statics: a page link and app link prefixes, the share text, the leaderboard name and a
/// revive counter.
/// </summary>
public static class PlayerManagment
{
    public static string FacebookPageLink = "https://www.facebook.com/";
    public static string FbAppAndroidId = "fb://page/";
    public static string FbAppiOSId = "fb://profile/";
    public static string shareMsgAndroid = "Jump up through the obstacles and collect the coins!";

    public enum LeaderBoardNames { Easy }
    public static string LeaderboardName;

    public static int RevivePlayerCounter;
}
