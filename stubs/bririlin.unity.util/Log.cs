// Stand-in for the framework/SDK type bririlin.unity.util.Log: a placeholder until it is written.
namespace bririlin.unity.util
{
	public class Log
	{
	}
}
