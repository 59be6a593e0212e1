// Stand-in for the framework/SDK type java.util.Vector: a placeholder until it is written.
namespace java.util
{
	public class Vector
	{
	}
}
