namespace data
{
	public class StreamingData
	{
		public static readonly string[] BAN_WORDS = new string[] {"死ね", "殺す", "fuck", "shit"};

		private static StreamingData instance_;

		public static StreamingData GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new StreamingData();
			}
			return instance_;
		}

		public bool CheckIfHaveBanWord(string text)
		{
			if (text == null)
			{
				return false;
			}
			string lower = text.ToLowerInvariant();
			for (int i = 0; i < BAN_WORDS.Length; i++)
			{
				if (lower.Contains(BAN_WORDS[i]))
				{
					return true;
				}
			}
			return false;
		}
	}
}
