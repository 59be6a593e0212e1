namespace game
{
	public class Balloon
	{
	}
}
