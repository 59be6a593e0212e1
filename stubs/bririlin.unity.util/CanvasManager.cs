// Stand-in for the framework's CanvasManager: the key masks (DoJa 1 << KEY_*).
namespace bririlin.unity.util
{
	public class CanvasManager
	{
		public const int KEY_5 = 32;
		public const int KEY_LEFT = 65536;
		public const int KEY_UP = 131072;
		public const int KEY_RIGHT = 262144;
		public const int KEY_DOWN = 524288;
		public const int KEY_X = 1048576;
	}
}
