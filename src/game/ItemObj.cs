namespace game
{
	public class ItemObj
	{
	}
}
