// Stand-in for the framework/SDK type bririlin.unity.io.Http: a placeholder until it is written.
namespace bririlin.unity.io
{
	public class Http
	{
	}
}
