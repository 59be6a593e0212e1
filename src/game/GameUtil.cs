namespace game
{
	public class GameUtil
	{
	}
}
