// Stand-in for the framework/SDK type bririlin.unity.util.Language: a placeholder until it is written.
namespace bririlin.unity.util
{
	public class Language
	{
	}
}
