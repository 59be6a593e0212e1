// Stand-in for the framework's StreamUtil: Java's big-endian reads and writes on the Java-port streams.
namespace bririlin.unity.util
{
	using System;
	using System.IO;
	using System.Text;
	using bririlin.unity.m3d4.util3d;
	using java.io;

	public class StreamUtil
	{
		public static byte[] Read(InputStream input)
		{
			MemoryStream ms = new MemoryStream();
			int c;
			while ((c = input.Read()) >= 0)
			{
				ms.WriteByte((byte)c);
			}
			return ms.ToArray();
		}

		private static int ReadByte(InputStream input)
		{
			int c = input.Read();
			if (c < 0)
			{
				throw new EndOfStreamException();
			}
			return c;
		}

		public static int ReadInt(InputStream input)
		{
			int v = 0;
			for (int i = 0; i < 4; i++)
			{
				v = (v << 8) | ReadByte(input);
			}
			return v;
		}

		public static short ReadShort(InputStream input)
		{
			return (short)((ReadByte(input) << 8) | ReadByte(input));
		}

		public static string ReadString(InputStream input)
		{
			int len = ReadShort(input);
			if (len < 0)
			{
				return null;
			}
			byte[] b = new byte[len];
			for (int i = 0; i < len; i++)
			{
				b[i] = (byte)ReadByte(input);
			}
			return Encoding.UTF8.GetString(b);
		}

		public static Vector3D ReadVector3D(InputStream input)
		{
			Vector3D v = new Vector3D();
			v.x_ = BitConverter.Int32BitsToSingle(ReadInt(input));
			v.y_ = BitConverter.Int32BitsToSingle(ReadInt(input));
			v.z_ = BitConverter.Int32BitsToSingle(ReadInt(input));
			return v;
		}

		public static void WriteInt(OutputStream output, int v)
		{
			output.Write((v >> 24) & 0xff);
			output.Write((v >> 16) & 0xff);
			output.Write((v >> 8) & 0xff);
			output.Write(v & 0xff);
		}

		public static void WriteShort(OutputStream output, int v)
		{
			output.Write((v >> 8) & 0xff);
			output.Write(v & 0xff);
		}

		public static void WriteString(OutputStream output, string s)
		{
			if (s == null)
			{
				WriteShort(output, -1);
				return;
			}
			byte[] b = Encoding.UTF8.GetBytes(s);
			WriteShort(output, b.Length);
			output.Write(b);
		}

		public static void WriteVector3D(OutputStream output, Vector3D v)
		{
			WriteInt(output, BitConverter.SingleToInt32Bits(v.x_));
			WriteInt(output, BitConverter.SingleToInt32Bits(v.y_));
			WriteInt(output, BitConverter.SingleToInt32Bits(v.z_));
		}
	}
}
