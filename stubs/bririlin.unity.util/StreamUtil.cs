// Stand-in for the framework/SDK type bririlin.unity.util.StreamUtil: a placeholder until it is written.
namespace bririlin.unity.util
{
	public class StreamUtil
	{
	}
}
