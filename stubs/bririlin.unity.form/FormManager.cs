// Stand-in for the framework/SDK type bririlin.unity.form.FormManager: a placeholder until it is written.
namespace bririlin.unity.form
{
	public class FormManager
	{
	}
}
