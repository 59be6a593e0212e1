namespace form
{
	public class FormManager
	{
	}
}
