namespace data
{
	public class EventData : BaseData
	{
		public int type_;
		public int msgIndex_;
		public int msgNum_;

		public EventData()
		{
		}

		// id, name, flag, type, msgIndex(first line in evtmsgs.txt), msgNum
		public EventData(string line)
		{
			ReadStart(line);
			id_ = ReadInt();
			name_ = ReadStr();
			flag_ = ReadInt();
			type_ = ReadInt();
			msgIndex_ = ReadInt();
			msgNum_ = ReadInt();
		}
	}
}
