// Stand-in for the framework's bririlin.unity.ui.Image: art is a blank placeholder, an image has a size and no pixels.
namespace bririlin.unity.ui
{
	public class Image
	{
		public enum Format
		{
			ARGB32
		}

		public enum Filter
		{
			Point
		}

		private readonly int width_;
		private readonly int height_;

		public Image(int width, int height)
		{
			width_ = width;
			height_ = height;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}
	}
}
