public class GameDefines
{
	public static readonly string URL_SITE = "http://localhost/";
	public static readonly int GAME_ID = 1;
	public static readonly int IsForeign = 0;
	public static readonly bool B_NeedCallSDKQuit = false;
	public static string[] siteArr = new string[0];
	public static string ButtonsURL_SeltSite = URL_SITE;
}
