// Stand-in for the framework/SDK type bririlin.unity.io.Storage: a placeholder until it is written.
namespace bririlin.unity.io
{
	public class Storage
	{
	}
}
