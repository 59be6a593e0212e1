// Stand-in for java.lang.Runnable: what a JThread runs.
namespace java.lang
{
	public interface JRunnable
	{
		void Run();
	}
}
