// Stand-in for the framework's TextLayout: wraps a text to its width and shows it progressively (speed = characters x 1000 a frame).
namespace bririlin.unity.ui
{
	using System.Collections.Generic;
	using System.Text.RegularExpressions;

	public class TextLayout
	{
		private int width_ = 240;
		private int height_ = 240;
		private int fontSize_ = 12;
		private int lineSpace_;
		private int color_;
		private int speed_ = 1000;
		private string text_ = "";
		private int shown_;

		public TextLayout()
		{
		}

		public TextLayout(bool jp, bool wrap)
		{
		}

		public void SetSize(int width, int height)
		{
			width_ = width;
			height_ = height;
		}

		public void SetFontSize(int size)
		{
			fontSize_ = size;
		}

		public void SetLineSpace(int space)
		{
			lineSpace_ = space;
		}

		public void SetColor(int color)
		{
			color_ = color;
		}

		public void SetSpeed(int speed)
		{
			speed_ = speed;
		}

		public void SetText(string text)
		{
			text_ = Regex.Replace(text ?? "", "</?[a-z]+(=[^>]*)?>", "").Replace("\r", "");
			shown_ = 0;
		}

		public void Frame()
		{
			if (!IsEnd())
			{
				shown_ += speed_;
			}
		}

		public bool IsEnd()
		{
			return shown_ >= text_.Length * 1000;
		}

		public void Flush()
		{
			shown_ = text_.Length * 1000;
		}

		// The lines of the text shown so far, wrapped to the width.
		private List<string> GetLines()
		{
			Font font = new Font(fontSize_);
			List<string> lines = new List<string>();
			string visible = text_.Substring(0, System.Math.Min(text_.Length, shown_ / 1000));
			foreach (string para in visible.Split('\n'))
			{
				int start = 0;
				int w = 0;
				for (int i = 0; i < para.Length; i++)
				{
					w += font.CharWidth(para[i]);
					if (w > width_ && i > start)
					{
						lines.Add(para.Substring(start, i - start));
						start = i;
						w = font.CharWidth(para[i]);
					}
				}
				lines.Add(para.Substring(start));
			}
			return lines;
		}

		public void Draw(Graphics g, int x, int y)
		{
			List<string> lines = GetLines();
			for (int i = 0; i < lines.Count; i++)
			{
				g.DrawString(lines[i], x, y + i * (fontSize_ + lineSpace_));
			}
		}
	}
}
