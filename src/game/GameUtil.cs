namespace game
{
	public class GameUtil
	{
		private static readonly System.Random random_ = new System.Random();

		// 8方向: 奇数が上下左右、偶数が斜め
		public static readonly int[][] DIRECT = new int[][]
		{
			new int[] { -1, -1 },
			new int[] { 0, -1 },
			new int[] { 1, -1 },
			new int[] { 1, 0 },
			new int[] { 1, 1 },
			new int[] { 0, 1 },
			new int[] { -1, 1 },
			new int[] { -1, 0 },
		};

		public static int Random(int n)
		{
			if (n <= 0)
			{
				return 0;
			}
			return random_.Next(n);
		}

		public static int RateConvert(int value, int srcMin, int srcMax, int dstMin, int dstMax)
		{
			return RateConvert(value, srcMin, srcMax, dstMin, dstMax, true);
		}

		public static int RateConvert(int value, int srcMin, int srcMax, int dstMin, int dstMax, bool clamp)
		{
			if (srcMax == srcMin)
			{
				return dstMin;
			}
			if (clamp)
			{
				value = System.Math.Clamp(value, System.Math.Min(srcMin, srcMax), System.Math.Max(srcMin, srcMax));
			}
			return (int)(dstMin + (long)(value - srcMin) * (dstMax - dstMin) / (srcMax - srcMin));
		}

		public static float RateConvert(float value, float srcMin, float srcMax, float dstMin, float dstMax, bool clamp)
		{
			if (srcMax == srcMin)
			{
				return dstMin;
			}
			if (clamp)
			{
				value = System.Math.Clamp(value, System.Math.Min(srcMin, srcMax), System.Math.Max(srcMin, srcMax));
			}
			return dstMin + (value - srcMin) * (dstMax - dstMin) / (srcMax - srcMin);
		}

		// 高さheight、total フレームで着地する放物線の frame 時点の高さ
		public static float GetParabolaValue(float height, int total, int frame)
		{
			if (total <= 0)
			{
				return 0f;
			}
			frame = System.Math.Clamp(frame, 0, total);
			return 4f * height * frame * (total - frame) / ((float)total * total);
		}

		// 初速 v0、重力 gravity で投げ上げた frame 時点の高さ
		public static float GetParabolaPos(int gravity, int v0, int frame)
		{
			return v0 * frame - gravity * frame * frame / 2f;
		}

		public static float Sin(int degree)
		{
			return (float)System.Math.Sin(degree * System.Math.PI / 180.0);
		}

		public static float Cos(int degree)
		{
			return (float)System.Math.Cos(degree * System.Math.PI / 180.0);
		}

		public static bool ChRectHitRect(int x1, int y1, int w1, int h1, int x2, int y2, int w2, int h2, bool touch)
		{
			if (touch)
			{
				return x1 <= x2 + w2 && x2 <= x1 + w1 && y1 <= y2 + h2 && y2 <= y1 + h1;
			}
			return x1 < x2 + w2 && x2 < x1 + w1 && y1 < y2 + h2 && y2 < y1 + h1;
		}
	}
}
