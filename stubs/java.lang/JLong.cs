// Stand-in for java.lang.Long (the Java-port long parser).
namespace java.lang
{
	public class JLong
	{
		public static long ParseLong(string s)
		{
			return long.Parse(s.Trim());
		}
	}
}
