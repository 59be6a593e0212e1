// Stand-in for the framework/SDK type java.io.InputStream: a placeholder until it is written.
namespace java.io
{
	public class InputStream
	{
	}
}
