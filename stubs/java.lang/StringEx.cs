// Stand-in for the Java-port string helpers (Java's String.charAt/length/substring).
namespace java.lang
{
	public class StringEx
	{
		public static char CharAt(string s, int index)
		{
			return s[index];
		}

		public static int Length(string s)
		{
			return s.Length;
		}

		public static string SubstringJ(string s, int begin)
		{
			return s.Substring(begin);
		}

		public static string SubstringJ(string s, int begin, int end)
		{
			return s.Substring(begin, end - begin);
		}
	}
}
