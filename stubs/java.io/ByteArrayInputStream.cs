// Stand-in for the framework/SDK type java.io.ByteArrayInputStream: a placeholder until it is written.
namespace java.io
{
	public class ByteArrayInputStream
	{
	}
}
