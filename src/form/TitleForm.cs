namespace form
{
	public class TitleForm
	{
	}
}
