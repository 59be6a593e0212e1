// Stand-in for the framework/SDK type bririlin.unity.util.SoftLabel: a placeholder until it is written.
namespace bririlin.unity.util
{
	public class SoftLabel
	{
	}
}
