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
	}
}
