namespace game
{
	using java.util;

	public class VehicleManager
	{
		public static readonly string[] VEHICLE_NAME = { "トラック", "フォークリフト", "ラクダ車", "空飛ぶじゅうたん" };

		private static VehicleManager instance_ = null;

		// {種類, x, y}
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
			vehicleList_.AddElement(new int[] { type, address[0], address[1] });
		}
	}
}
