namespace game
{
	public class VehicleManager
	{
	}
}
