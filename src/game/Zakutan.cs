namespace game
{
	public class Zakutan
	{
	}
}
