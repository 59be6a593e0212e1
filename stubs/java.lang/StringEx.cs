// Stand-in for the framework/SDK type java.lang.StringEx: a placeholder until it is written.
namespace java.lang
{
	public class StringEx
	{
	}
}
