namespace game
{
	public class Zakutan
	{
		public const int ZAKUTAN_SCALE = 0;
		public const int ZAKUTAN_BLOCK = 1;
	}
}
