// Stand-in for the framework's Log: writes to standard error (exceptions always, messages when Config.PRINT).
namespace bririlin.unity.util
{
	using System;
	using bririlin.common.cfg;

	public class Log
	{
		public static void Info(Exception e)
		{
			Console.Error.WriteLine(e);
		}

		public static void Info(string message, object arg = null)
		{
			if (Config.PRINT)
			{
				Console.Error.WriteLine(arg == null ? message : message + " " + arg);
			}
		}
	}
}
