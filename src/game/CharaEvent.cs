namespace game
{
	public class CharaEvent
	{
	}
}
