// Stand-in for the framework's native dialog: Show logs the text to standard error and remembers it.
namespace bririlin.unity.ui
{
	public class Dialog
	{
		public static string LastShown { get; private set; }

		private readonly string title_;
		private string text_;

		public Dialog(int type, string title)
		{
			title_ = title;
		}

		public void SetText(string text)
		{
			text_ = text;
		}

		public void Show()
		{
			LastShown = title_ + ": " + text_;
			System.Console.Error.WriteLine("Dialog " + LastShown);
		}
	}
}
