// Stand-in for the framework/SDK type java.lang.JRunnable: a placeholder until it is written.
namespace java.lang
{
	public interface JRunnable
	{
	}
}
