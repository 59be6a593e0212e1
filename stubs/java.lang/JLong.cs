// Stand-in for the framework/SDK type java.lang.JLong: a placeholder until it is written.
namespace java.lang
{
	public class JLong
	{
	}
}
