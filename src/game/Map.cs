namespace game
{
	public class Map
	{
		// マップの大きさ（マップチップ数）
		public const int MAP_W = 32;
		public const int MAP_H = 14;

		// 最上段より上の空、最下段より下の地面（ドット）
		public const int SKY_H = 96;
		public const int GROUND_H = 48;

		public const int WIDTH = MAP_W * Camera.T_W;
		public const int HEIGHT = SKY_H + MAP_H * Camera.TR_H + GROUND_H;

		// 空の切り替わり（月内カウント）: 夜明け、朝、夕方、夜
		public static readonly int[] SKYIMG_CNT = { 0, 1800, 8100, 9720 };

		// マップチップ[y][x]の床の奥左端のスクリーン座標
		public static readonly int[][][] MAPCHIP_SPOS = MakeSpos();

		private static int[][][] MakeSpos()
		{
			int[][][] spos = new int[MAP_H][][];
			for (int y = 0; y < MAP_H; y++)
			{
				spos[y] = new int[MAP_W][];
				for (int x = 0; x < MAP_W; x++)
				{
					spos[y][x] = new int[] { x * Camera.T_W, GetFloorY(y) };
				}
			}
			return spos;
		}

		public static int GetFloorY(int y)
		{
			return SKY_H + (MAP_H - 1 - y) * Camera.TR_H + Camera.T_H;
		}
	}
}
