// Stand-in for the framework/SDK type bririlin.unity.io.JarInflater: a placeholder until it is written.
namespace bririlin.unity.io
{
	public class JarInflater
	{
	}
}
