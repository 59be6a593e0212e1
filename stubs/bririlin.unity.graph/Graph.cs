// Stand-in for the framework's Graph: an easing curve from a value to another over a duration.
namespace bririlin.unity.graph
{
	public class Graph
	{
		// kind 0: linear; kind > 0: ease in, kind < 0: ease out (quadratic, |kind| in percent of the curve).
		public static float Easing(float from, float to, int duration, int time, int kind)
		{
			float r = duration <= 0 || time >= duration ? 1f : time <= 0 ? 0f : (float)time / duration;
			float k = System.Math.Clamp(kind / 100f, -1f, 1f);
			r = k >= 0 ? r + k * (r * r - r) : r - k * (r * (2 - r) - r);
			return from + (to - from) * r;
		}

		public static int Easing(int from, int to, int duration, int time, int kind)
		{
			return (int)System.Math.Round(Easing((float)from, (float)to, duration, time, kind));
		}
	}
}
