// Stand-in for the framework/SDK type bririlin.unity.util.CanvasManager: a placeholder until it is written.
namespace bririlin.unity.util
{
	public class CanvasManager
	{
	}
}
