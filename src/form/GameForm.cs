namespace form
{
	public class GameForm
	{
	}
}
