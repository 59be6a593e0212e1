// Stand-in for the framework/SDK type java.io.OutputStream: a placeholder until it is written.
namespace java.io
{
	public class OutputStream
	{
	}
}
