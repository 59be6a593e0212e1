// Stand-in for the framework/SDK type bririlin.unity.ui.TextLayout: a placeholder until it is written.
namespace bririlin.unity.ui
{
	public class TextLayout
	{
	}
}
