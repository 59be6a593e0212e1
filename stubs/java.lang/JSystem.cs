// Stand-in for the framework/SDK type java.lang.JSystem: a placeholder until it is written.
namespace java.lang
{
	public class JSystem
	{
	}
}
