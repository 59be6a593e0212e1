namespace form
{
	public class GameFormBase
	{
	}
}
