// Stand-in for java.lang.Integer (the Java-port boxed int).
namespace java.lang
{
	public class JInteger
	{
		private readonly int value_;

		public JInteger(int value)
		{
			value_ = value;
		}

		public int IntValue()
		{
			return value_;
		}

		public static int ParseInt(string s)
		{
			return int.Parse(s.Trim());
		}

		public override bool Equals(object o)
		{
			return o is JInteger other && other.value_ == value_;
		}

		public override int GetHashCode()
		{
			return value_;
		}

		public override string ToString()
		{
			return value_.ToString();
		}
	}
}
