// Stand-in for java.lang.Math.
namespace java.lang
{
	public class JMath
	{
		public static int Abs(int v)
		{
			return System.Math.Abs(v);
		}

		public static long Abs(long v)
		{
			return System.Math.Abs(v);
		}

		public static float Abs(float v)
		{
			return System.Math.Abs(v);
		}

		public static double Sqrt(double v)
		{
			return System.Math.Sqrt(v);
		}
	}
}
