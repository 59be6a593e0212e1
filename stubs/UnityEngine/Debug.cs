// Stand-in for UnityEngine.Debug: warnings go to standard error when Config.PRINT.
namespace UnityEngine
{
	public class Debug
	{
		public static void LogWarning(params object[] message)
		{
			if (bririlin.common.cfg.Config.PRINT)
			{
				System.Console.Error.WriteLine("warning: " + string.Join(" ", message));
			}
		}
	}
}
