// Stand-in for the framework's SoftLabel: ids of the soft-key labels (indexes of AppData.softLabels_).
namespace bririlin.unity.util
{
	public class SoftLabel
	{
		public const int SLID_BACK = 3;
		public const int SLID_CANCEL = 4;
		public const int SLID_CUSTOM0 = 16;
	}
}
