// Stand-in for the framework's Font: a half-width character is half as wide as a full-width one (6 and 12 px at size 12).
namespace bririlin.unity.ui
{
	public class Font
	{
		private readonly int size_;

		public Font(int size)
		{
			size_ = size;
		}

		public int CharWidth(char c)
		{
			return c < 0x80 || (c >= '\uFF61' && c <= '\uFF9F') ? size_ / 2 : size_;
		}

		public int StringWidth(string s)
		{
			int w = 0;
			foreach (char c in s)
			{
				w += CharWidth(c);
			}
			return w;
		}

		// lf: the per-language layout (size, offsets) that MyFormBase.LF gives; the stand-in ignores it.
		public int StringWidth(object lf, string s)
		{
			return StringWidth(s);
		}

		public int GetHeight()
		{
			return size_;
		}
	}
}
