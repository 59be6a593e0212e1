namespace form
{
	public class RankForm
	{
	}
}
