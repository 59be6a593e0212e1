namespace game
{
	using bririlin.unity.ui;

	// ふきだし: (x, y) の上に文字を囲んで描く
	public class Balloon
	{
		public string text_;
		public int BgColor;
		public int TextColor = -16777216;

		public Balloon(string text, int bgColor)
		{
			text_ = text;
			BgColor = bgColor;
		}

		public void Draw(Graphics g, int x, int y)
		{
			Font font = g.GetFont();
			int w = font.StringWidth(text_) + 8;
			int h = font.GetHeight() + 4;
			int left = x - w / 2;
			int top = y - h;
			g.SetColor(BgColor);
			g.FillRect(left, top, w, h);
			g.SetColor(TextColor);
			g.DrawRect(left, top, w, h);
			g.DrawString(text_, left + 4, top + 2);
		}
	}
}
