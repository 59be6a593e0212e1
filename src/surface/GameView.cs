using System.Collections.Generic;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace surface
{
	public class GameView
	{
		public const int GAME_WIDTH = 240;

		public const int GAME_HEIGHT = 240;

		private static GameView instance_;

		private static readonly Dictionary<long, int[]> touchAreas_ = new Dictionary<long, int[]>();

		private static readonly Dictionary<long, TouchOption> touchOptions_ = new Dictionary<long, TouchOption>();

		public static GameView GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new GameView();
			}
			return instance_;
		}

		public int GetGameWidth()
		{
			return GAME_WIDTH;
		}

		public int GetGameHeight()
		{
			return GAME_HEIGHT;
		}

		public static void AddTouch(int id)
		{
			touchAreas_[(long)id << 32] = new int[] { id };
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int key)
		{
			AddTouch(g, id, x, y, w, h, key, null);
		}

		public static void AddTouch(Graphics g, int id, int x, int y, int w, int h, int key, TouchOption option)
		{
			long k = ((long)id << 32) | (uint)key;
			touchAreas_[k] = new int[] { id, x, y, w, h, key };
			touchOptions_[k] = option;
		}
	}
}
