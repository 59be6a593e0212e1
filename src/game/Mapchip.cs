namespace game
{
	public class Mapchip
	{
	}
}
