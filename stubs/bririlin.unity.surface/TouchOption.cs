// Stand-in for the framework/SDK type bririlin.unity.surface.TouchOption: a placeholder until it is written.
namespace bririlin.unity.surface
{
	public class TouchOption
	{
	}
}
