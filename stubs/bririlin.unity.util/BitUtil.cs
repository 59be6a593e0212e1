// Stand-in for the framework's BitUtil: bit-mask flags.
namespace bririlin.unity.util
{
	public class BitUtil
	{
		public static bool Check(int value, int mask)
		{
			return (value & mask) != 0;
		}

		public static bool Check(long value, long mask)
		{
			return (value & mask) != 0;
		}

		public static int On(int value, int mask)
		{
			return value | mask;
		}

		public static long On(long value, long mask)
		{
			return value | mask;
		}

		public static int Off(int value, int mask)
		{
			return value & ~mask;
		}

		public static long Off(long value, long mask)
		{
			return value & ~mask;
		}
	}
}
