// Stand-in for the framework/SDK type java.lang.JInteger: a placeholder until it is written.
namespace java.lang
{
	public class JInteger
	{
	}
}
