using java.lang;

namespace data
{
	public class BaseData
	{
		public int id_;
		public string name_ = string.Empty;
		public int flag_;
		public int state_;
		public bool new_;

		// the table line that the record was read from: a new game reads it again
		public string line_ { get; private set; }

		private string[] cols_;
		private int col_;

		public BaseData()
		{
		}

		public void ChangeState(int state)
		{
			state_ = state;
		}

		// every table's line begins with id, name, flag, state
		protected void ReadStart(string line)
		{
			line_ = line;
			cols_ = line.TrimEnd('\r', '\n').Split('\t');
			col_ = 0;
			id_ = ReadInt();
			name_ = ReadStr();
			flag_ = ReadInt();
			state_ = ReadInt();
		}

		protected string ReadStr()
		{
			return col_ < cols_.Length ? cols_[col_++] : string.Empty;
		}

		protected int ReadInt()
		{
			string s = ReadStr().Trim();
			return s.Length == 0 ? 0 : JInteger.ParseInt(s);
		}

		protected int[] ReadInts(int min)
		{
			string s = ReadStr().Trim();
			string[] a = s.Length == 0 ? new string[0] : s.Split(',');
			int[] ret = new int[System.Math.Max(a.Length, min)];
			for (int i = 0; i < a.Length; i++)
			{
				ret[i] = JInteger.ParseInt(a[i].Trim());
			}
			return ret;
		}
	}
}
