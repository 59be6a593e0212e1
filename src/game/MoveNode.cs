namespace game
{
	public class MoveNode
	{
	}
}
