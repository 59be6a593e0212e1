namespace form
{
	public class GameFormBase : MyFormBase
	{
		// 0 = free scrolling, 1 = build placement (ChangeState(1) starts a build)
		public const int STATE_MOVE = 0;

		public const int STATE_BUILDMODE = 1;

		public GameFormBase(int id) : base(id)
		{
		}
	}
}
