// Stand-in for java.lang.String's static helpers: bytes are decoded as UTF-8.
namespace java.lang
{
	using System.Text;

	public class JString
	{
		public static string New(byte[] bytes)
		{
			string s = Encoding.UTF8.GetString(bytes);
			return s.Length > 0 && s[0] == '\uFEFF' ? s.Substring(1) : s;
		}

		public static string ValueOf(long v)
		{
			return v.ToString();
		}
	}
}
