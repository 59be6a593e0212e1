namespace game
{
	using java.util;
	using main;

	public class Mapchip
	{
		// 経路状態[from][to]で移動できるか (0:道 1:通行不可)
		public static readonly bool[][] CH_ROUTE = new bool[][]
		{
			new bool[] { true, false },
			new bool[] { false, false },
		};

		public int[] address_;

		// 経路探索用
		public int cost;
		public bool done;
		public Mapchip from;
		public int type;
		public MoveNode node_;
		public bool isRoute_;
		public int routeState_;

		// 1Fの外階段の形 (0:なし 2-6)
		public int aroundState_;
		public bool isExistObj_;
		public bool flg_build_;

		// 外壁の三角 [方向] = seb*10+frame, -1:なし
		public int[] outTriangle_;

		public Mapchip(int x, int y)
		{
			address_ = new int[] { x, y };
			node_ = new MoveNode(x, y);
			cost = int.MaxValue;
			isRoute_ = true;
			outTriangle_ = new int[] { -1, -1, -1, -1 };
		}

		public static Mapchip GetMapchip(int x, int y)
		{
			Mapchip[][] map = AppData.GetInstance().mapchip_;
			if (map == null || y < 0 || y >= map.Length || x < 0 || x >= map[y].Length)
			{
				return null;
			}
			return map[y][x];
		}

		public Tenant GetTenant()
		{
			Vector list = UserData.GetInstance().tenantList_;
			for (int i = 0; i < list.Size(); i++)
			{
				Tenant tenant = (Tenant)list.ElementAt(i);
				for (int j = 0; j < tenant.mapchips_.Length; j++)
				{
					if (tenant.mapchips_[j] == this)
					{
						return tenant;
					}
				}
			}
			return null;
		}

		public Stair GetStair()
		{
			Vector list = UserData.GetInstance().stairList_;
			for (int i = 0; i < list.Size(); i++)
			{
				Stair stair = (Stair)list.ElementAt(i);
				if (stair.baseAddress_[0] == address_[0] && stair.baseAddress_[1] == address_[1])
				{
					return stair;
				}
				for (int j = 0; j < stair.mapchips_.Length; j++)
				{
					if (stair.mapchips_[j] == this)
					{
						return stair;
					}
				}
			}
			return null;
		}

		public static int GetOutTriSeb(int direct, int value)
		{
			return value / 10;
		}

		public static int GetOutTriFrame(int direct, int value)
		{
			return value % 10;
		}
	}
}
