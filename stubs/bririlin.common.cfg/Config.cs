// Stand-in for the framework's build settings: trial and registration stay in force; debug commands and prints only with env PYRAMID_DEBUG=1.
namespace bririlin.common.cfg
{
	public class Config
	{
		public static readonly bool TRIAL_VERSION = true;
		public static readonly bool REGIST_ENABLE = true;
		public static readonly bool DEBUG = false;
		public static bool DEBUG_CMD = System.Environment.GetEnvironmentVariable("PYRAMID_DEBUG") == "1";
		public static readonly bool PRINT = DEBUG_CMD;
	}
}
