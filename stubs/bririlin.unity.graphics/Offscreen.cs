// Stand-in for the framework's Offscreen: an image made once by a render method (blank, as all art is).
namespace bririlin.unity.graphics
{
	using bririlin.unity.ui;

	public class Offscreen
	{
		public delegate bool RenderMethod(Graphics g, Offscreen offscreen);

		public delegate void GetLayoutMethod(out int width, out int height, out Image.Format format, out Image.Filter filterMode);

		public Image Image { get; private set; }

		public static Offscreen CreateOffscreen(object owner, RenderMethod render, GetLayoutMethod layout, int flag)
		{
			Offscreen o = new Offscreen();
			layout(out int w, out int h, out Image.Format format, out Image.Filter filter);
			o.Image = new Image(w, h);
			render(new Graphics(), o);
			return o;
		}

		public void Dispose()
		{
			Image = null;
		}
	}
}
