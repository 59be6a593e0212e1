// Stand-in for the framework's Language: the game runs in Japanese; LT fills <0>, <1>, ... with the arguments.
namespace bririlin.unity.util
{
	public class Language
	{
		public static string GetLanguageCode()
		{
			return "ja";
		}

		public static string LT(string text, params object[] args)
		{
			for (int i = 0; i < args.Length; i++)
			{
				text = text.Replace("<" + i + ">", args[i] + "");
			}
			return text;
		}
	}
}
