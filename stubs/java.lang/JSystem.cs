// Stand-in for java.lang.System: array copy and garbage collection.
namespace java.lang
{
	public class JSystem
	{
		public static void Arraycopy(object src, int srcPos, object dest, int destPos, int length)
		{
			System.Array.Copy((System.Array)src, srcPos, (System.Array)dest, destPos, length);
		}

		public static void Gc()
		{
			System.GC.Collect();
		}
	}
}
