namespace game
{
	using java.util;
	using bririlin.unity.ui;
	using main;

	public class VehicleManager
	{
		public static readonly string[] VEHICLE_NAME = { "トラック", "フォークリフト", "ラクダ車", "空飛ぶじゅうたん" };

		// 乗り物の画像(test.dat)と走る範囲(1階のマップチップ x)
		public static readonly int[] VEHICLE_IMG = { 280, 281, 282, 283 };
		public static readonly int[] VEHICLE_RANGE = { 2, 12 };

		private static VehicleManager instance_ = null;

		// {種類, x, y, ドット x, 向き}
		public Vector vehicleList_ = new Vector();

		public static VehicleManager GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new VehicleManager();
			}
			return instance_;
		}

		public void RegistVehicle(int type, int[] address)
		{
			vehicleList_.AddElement(new int[] { type, address[0], address[1], address[0] * Camera.T_W, 1 });
		}

		// 毎フレーム: 乗り物は自分の階を行き来する
		public void Update()
		{
			for (int i = 0; i < vehicleList_.Size(); i++)
			{
				int[] v = (int[])vehicleList_.ElementAt(i);
				v[3] += v[4];
				v[1] = v[3] / Camera.T_W;
				if (v[1] <= VEHICLE_RANGE[0] || v[1] >= VEHICLE_RANGE[1])
				{
					v[4] = v[1] <= VEHICLE_RANGE[0] ? 1 : -1;
				}
			}
		}

		public void Draw(Graphics g)
		{
			int[] cpos = new int[2];
			for (int i = 0; i < vehicleList_.Size(); i++)
			{
				int[] v = (int[])vehicleList_.ElementAt(i);
				Camera.ConvertScreenToCamera(v[3], Map.MAPCHIP_SPOS[v[2]][0][1], cpos);
				AppData.GetInstance().InsertGameObject(3, 1, i, cpos[1], VEHICLE_IMG[v[0]], 0, 0, cpos[0], cpos[1] - Camera.T_H);
			}
		}
	}
}
