// Stand-in for the framework's Storage: reads a file that the game ships in res/.
namespace bririlin.unity.io
{
	using System;
	using System.IO;

	public class Storage
	{
		public static byte[] Read(int kind, bool external, string name)
		{
			return File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "res", name));
		}
	}
}
