namespace game
{
	public class UserData
	{
	}
}
