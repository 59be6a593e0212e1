// Stand-in for the framework/SDK type java.lang.JThread: a placeholder until it is written.
namespace java.lang
{
	public class JThread
	{
	}
}
