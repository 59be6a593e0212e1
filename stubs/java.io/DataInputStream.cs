// Stand-in for java.io.DataInputStream: reads Java's big-endian numbers from another stream.
namespace java.io
{
	public class DataInputStream : InputStream
	{
		private readonly InputStream in_;

		public DataInputStream(InputStream input)
		{
			in_ = input;
		}

		public override int Read()
		{
			return in_.Read();
		}

		public int ReadInt()
		{
			int v = 0;
			for (int i = 0; i < 4; i++)
			{
				int c = in_.Read();
				if (c < 0)
				{
					throw new System.IO.EndOfStreamException();
				}
				v = (v << 8) | c;
			}
			return v;
		}

		public override void Close()
		{
			in_.Close();
		}
	}
}
