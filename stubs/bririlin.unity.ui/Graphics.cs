// Stand-in for the framework's renderer: keeps the strings drawn in the frame and their positions (what `screen` prints); a filled
// rectangle paints over the strings drawn under it before; images, lines, arcs and clips are not painted.
namespace bririlin.unity.ui
{
	using System.Collections.Generic;
	using System.Text.RegularExpressions;

	public class Graphics
	{
		private static bool autoTextLayout_;

		private readonly List<(int y, int x, string text)> strings_ = new List<(int y, int x, string text)>();
		private readonly Font font_ = new Font(12);
		private int originX_;
		private int originY_;
		private int color_;

		public void BeginFrame()
		{
			strings_.Clear();
			originX_ = 0;
			originY_ = 0;
		}

		public List<(int y, int x, string text)> GetDrawnStrings()
		{
			return new List<(int y, int x, string text)>(strings_);
		}

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return (r << 16) | (g << 8) | b;
		}

		public static void SetAutoTextLayout(bool on)
		{
			autoTextLayout_ = on;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public Font GetFont()
		{
			return font_;
		}

		public Font GetFont(object lf)
		{
			return font_;
		}

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		public void SetRenderMode()
		{
		}

		public void SetRenderMode(int mode, int alpha)
		{
		}

		public void SetClip(int x, int y, int w, int h)
		{
		}

		public void ClipRect(int x, int y, int w, int h)
		{
		}

		public void ClipRect(int x, int y, int w, int h, bool push)
		{
		}

		public void PopClip()
		{
		}

		public void DrawLine(int x1, int y1, int x2, int y2)
		{
		}

		public void DrawLine(int x1, int y1, int x2, int y2, float width)
		{
		}

		public void DrawRect(int x, int y, int w, int h)
		{
		}

		public void FillRect(float x, float y, float w, float h)
		{
			int left = (int)x + originX_;
			int top = (int)y + originY_;
			strings_.RemoveAll(s => s.x >= left && s.x < left + (int)w && s.y >= top && s.y < top + (int)h);
		}

		public void DrawArc(int x, int y, int w, int h, int start, int angle, int width)
		{
		}

		public void FillArc(int x, int y, int w, int h, int start, int angle)
		{
		}

		public void DrawImage(Image img, float x, float y)
		{
		}

		public void DrawImage(Image img, float x, float y, int sx, int sy, int sw, int sh)
		{
		}

		public void DrawScaledImage(Image img, float x, float y, float w, float h, int sx, int sy, int sw, int sh)
		{
		}

		// anchor: 1 left (default), 2 centre, 4 right.
		public void DrawString(string s, float x, float y, int anchor = 1)
		{
			if (s == null)
			{
				return;
			}
			int w = font_.StringWidth(s);
			int left = (int)x - ((anchor & 2) != 0 ? w / 2 : (anchor & 4) != 0 ? w : 0);
			strings_.Add(((int)y + originY_, left + originX_, s));
		}

		// lf: the per-language layout that MyFormBase.LF gives; the stand-in ignores it.
		public void DrawString(object lf, string s, float x, float y, int anchor = 1)
		{
			DrawString(s, x, y, anchor);
		}

		// Text with colour tags such as <co=0065FF>...</co>.
		public void DrawString2(string s, float x, float y, int anchor = 1)
		{
			DrawString(s == null ? null : Regex.Replace(s, "</?[a-z]+(=[^>]*)?>", ""), x, y, anchor);
		}

		public void DrawString2(object lf, string s, float x, float y, int anchor = 1)
		{
			DrawString2(s, x, y, anchor);
		}
	}
}
