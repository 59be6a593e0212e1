// Stand-in for the framework's Http (the game's servers): reaches nothing and always refuses, with an error code and text.
namespace bririlin.unity.io
{
	using System.IO;

	public class Http
	{
		private const int ERROR_OFFLINE = 1;

		private static int errorCode_ = -1;
		private static string errorText_;

		public static byte[] Connect(string url, byte[] post, bool binary)
		{
			errorCode_ = ERROR_OFFLINE;
			errorText_ = "ｻｰﾊﾞｰに接続できません";
			bririlin.unity.util.Log.Info("Http refused: " + url, null);
			throw new IOException(errorText_);
		}

		public static int GetErrorCode()
		{
			return errorCode_;
		}

		public static string GetErrorText()
		{
			return errorText_;
		}
	}
}
