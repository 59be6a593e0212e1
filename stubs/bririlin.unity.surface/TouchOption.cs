// Stand-in for the framework's touch-area options: keeps the values and the flag.
namespace bririlin.unity.surface
{
	public class TouchOption
	{
		private readonly int[] values_;
		private int flag_;

		private TouchOption(int[] values)
		{
			values_ = values;
		}

		public static TouchOption Create(int[] values)
		{
			return new TouchOption(values);
		}

		public static TouchOption Create(int value)
		{
			return new TouchOption(new int[] { value });
		}

		public TouchOption Flag(int flag)
		{
			flag_ |= flag;
			return this;
		}
	}
}
