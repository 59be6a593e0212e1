namespace game
{
	public class Map
	{
	}
}
