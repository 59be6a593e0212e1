// Stand-in for the framework/SDK type bririlin.unity.ui.Dialog: a placeholder until it is written.
namespace bririlin.unity.ui
{
	public class Dialog
	{
	}
}
