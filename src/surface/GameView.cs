namespace surface
{
	public class GameView
	{
	}
}
