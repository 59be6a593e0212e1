namespace data
{
	public class EventData : BaseData
	{
		public int msgIndex_;
		public int msgNum_;

		public EventData()
		{
		}

		// id, name, flag, state, msgIndex(first line in evtmsgs.txt), msgNum
		public EventData(string line)
		{
			ReadStart(line);
			msgIndex_ = ReadInt();
			msgNum_ = ReadInt();
		}
	}
}
