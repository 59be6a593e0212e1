// Stand-in for the framework/SDK type java.io.DataInputStream: a placeholder until it is written.
namespace java.io
{
	public class DataInputStream
	{
	}
}
