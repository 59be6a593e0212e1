// Stand-in for the TalkingData analytics/ads SDK: only logs.
public class TalkingDataGA
{
	public static void DoCallAD(string arg)
	{
		bririlin.unity.util.Log.Info("TalkingDataGA.DoCallAD " + arg, null);
	}

	public static void DoSDKCallQuit()
	{
		bririlin.unity.util.Log.Info("TalkingDataGA.DoSDKCallQuit", null);
	}
}
