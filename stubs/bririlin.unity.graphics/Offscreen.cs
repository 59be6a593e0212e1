// Stand-in for the framework's bririlin.unity.graphics.Offscreen: a placeholder until it is written.
namespace bririlin.unity.graphics
{
	using bririlin.unity.ui;

	public class Offscreen
	{
		public delegate bool RenderMethod(Graphics g, Offscreen offscreen);

		public delegate void GetLayoutMethod(out int width, out int height, out Image.Format format, out Image.Filter filterMode);
	}
}
