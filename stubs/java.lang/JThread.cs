// Stand-in for java.lang.Thread: runs a JRunnable or an action on a real background thread.
namespace java.lang
{
	using System;
	using System.Threading;

	public class JThread
	{
		private readonly Action run_;

		public JThread(JRunnable runnable)
		{
			run_ = runnable.Run;
		}

		public JThread(Action run)
		{
			run_ = run;
		}

		public void Start()
		{
			Thread t = new Thread(() => run_());
			t.IsBackground = true;
			t.Start();
		}

		public static void Sleep(long ms)
		{
			Thread.Sleep((int)ms);
		}
	}
}
