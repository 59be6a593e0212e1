namespace form
{
	public class PrintForm
	{
	}
}
