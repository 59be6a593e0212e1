// Stand-in for the framework/SDK type UnityEngine.Debug: a placeholder until it is written.
namespace UnityEngine
{
	public class Debug
	{
	}
}
