// Stand-in for the framework/SDK type bririlin.unity.ui.Font: a placeholder until it is written.
namespace bririlin.unity.ui
{
	public class Font
	{
	}
}
