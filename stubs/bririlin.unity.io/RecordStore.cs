// Stand-in for the framework/SDK type bririlin.unity.io.RecordStore: a placeholder until it is written.
namespace bririlin.unity.io
{
	public class RecordStore
	{
	}
}
