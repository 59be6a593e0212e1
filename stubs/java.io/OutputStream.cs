// Stand-in for java.io.OutputStream: a sink of bytes.
namespace java.io
{
	public class OutputStream
	{
		public virtual void Write(int b)
		{
		}

		public virtual void Write(byte[] b)
		{
			foreach (byte x in b)
			{
				Write(x);
			}
		}

		public virtual void Close()
		{
		}
	}
}
