// Stand-in for the framework/SDK type ThirdPartyPlatform: a placeholder until it is written.
public class ThirdPartyPlatform
{
}
