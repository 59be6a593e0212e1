namespace form
{
	public class PrintForm : MyFormBase
	{
		public PrintForm() : base(0)
		{
		}
	}
}
