namespace data
{
	public class PowerSpotData : BaseData
	{
		public PowerSpotData()
		{
		}

		// id, name, flag, state
		public PowerSpotData(string line)
		{
			ReadStart(line);
		}
	}
}
