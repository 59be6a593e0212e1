// Stand-in for java.io.InputStream: a source of bytes; Read() answers the next byte or -1 at the end.
namespace java.io
{
	public class InputStream
	{
		public virtual int Read()
		{
			return -1;
		}

		public virtual int Read(byte[] b)
		{
			int n = 0;
			while (n < b.Length)
			{
				int c = Read();
				if (c < 0)
				{
					break;
				}
				b[n++] = (byte)c;
			}
			return n == 0 && b.Length > 0 ? -1 : n;
		}

		public virtual void Close()
		{
		}
	}
}
