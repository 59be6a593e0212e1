// Stand-in for the framework/SDK type java.lang.JMath: a placeholder until it is written.
namespace java.lang
{
	public class JMath
	{
	}
}
