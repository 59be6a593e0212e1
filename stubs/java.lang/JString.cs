// Stand-in for the framework/SDK type java.lang.JString: a placeholder until it is written.
namespace java.lang
{
	public class JString
	{
	}
}
