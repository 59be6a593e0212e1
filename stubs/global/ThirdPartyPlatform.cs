// Stand-in for the publisher's platform SDK: the channel id sent to the servers.
public class ThirdPartyPlatform
{
	public static readonly string ChannelId = "local";
}
