// Stand-in for the framework's StringUtil: split, replace, and the text tables of the data jar.
namespace bririlin.unity.util
{
	using System.Collections.Generic;
	using bririlin.unity.io;

	public class StringUtil
	{
		// Keeps empty fields; a final "\n" ends the last line instead of starting an empty one.
		public static string[] Split(string s, string sep)
		{
			List<string> list = new List<string>(s.Split(sep));
			if (sep == "\n")
			{
				for (int i = 0; i < list.Count; i++)
				{
					list[i] = list[i].TrimEnd('\r');
				}
				if (list.Count > 1 && list[list.Count - 1].Length == 0)
				{
					list.RemoveAt(list.Count - 1);
				}
			}
			return list.ToArray();
		}

		public static string Replace(string s, string from, string to)
		{
			return s.Replace(from, to);
		}

		// Puts the argument in place of "<0>".
		public static string Replace(string s, string arg)
		{
			return s.Replace("<0>", arg);
		}

		// The non-empty lines of a text in the jar.
		public static string[] LoadStringArray(JarInflater jar, string name)
		{
			java.io.InputStream input = jar.GetInputStream(name);
			try
			{
				List<string> lines = new List<string>();
				foreach (string line in Split(java.lang.JString.New(StreamUtil.Read(input)), "\n"))
				{
					if (line.Length > 0)
					{
						lines.Add(line);
					}
				}
				return lines.ToArray();
			}
			finally
			{
				input.Close();
			}
		}
	}
}
