// Stand-in for the framework/SDK type bririlin.unity.ui.Graphics: a placeholder until it is written.
namespace bririlin.unity.ui
{
	public class Graphics
	{
	}
}
