// Stand-in for the framework's Seb (a sprite set: frames of sprites); drawing paints nothing, every frame is one 8x8 sprite of image 0.
namespace bririlin.unity.ui
{
	using bririlin.unity.util;

	public class Seb
	{
		private readonly ResourceManager manager_;
		private readonly int frames_;
		private int frame_;

		public Seb(ResourceManager manager, int frames)
		{
			manager_ = manager;
			frames_ = System.Math.Max(frames, 1);
		}

		public ResourceManager GetManager()
		{
			return manager_;
		}

		public void Frame()
		{
			frame_ = (frame_ + 1) % frames_;
		}

		public void Draw(Graphics g, int x, int y, Image[] imgs)
		{
		}

		public void Draw(Graphics g, int x, int y, Image[] imgs, int flag)
		{
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] imgs, int frame, int flag)
		{
		}

		// {id, image, src x, src y, width, height, offset x, offset y}
		public int[] GetSprite(int frame, int index)
		{
			return new int[] { 0, 0, 0, 0, 8, 8, 0, 0 };
		}

		public int[][] GetSprites(int frame)
		{
			return new int[][] { GetSprite(frame, 0) };
		}

		public int[] GetBoundingRect()
		{
			return new int[] { 0, 0, 8, 8 };
		}
	}
}
