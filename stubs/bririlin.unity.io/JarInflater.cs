// Stand-in for the framework's JarInflater: reads the entries of a zip (the data jar) with System.IO.Compression.
namespace bririlin.unity.io
{
	using System;
	using System.IO;
	using System.IO.Compression;
	using java.io;

	public class JarInflater
	{
		private readonly ZipArchive zip_;

		public JarInflater(byte[] data)
		{
			zip_ = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read);
		}

		// The entry is found by its path, by its file name, or by its file name without extension.
		public InputStream GetInputStream(string name)
		{
			ZipArchiveEntry found = zip_.GetEntry(name);
			foreach (ZipArchiveEntry e in zip_.Entries)
			{
				if (found == null && (string.Equals(e.Name, Path.GetFileName(name), StringComparison.OrdinalIgnoreCase)
					|| string.Equals(Path.GetFileNameWithoutExtension(e.Name), Path.GetFileNameWithoutExtension(name), StringComparison.OrdinalIgnoreCase)))
				{
					found = e;
				}
			}
			if (found == null)
			{
				throw new FileNotFoundException("not in the jar: " + name);
			}
			using (Stream s = found.Open())
			{
				MemoryStream ms = new MemoryStream();
				s.CopyTo(ms);
				return new ByteArrayInputStream(ms.ToArray());
			}
		}

		public void Close()
		{
			zip_.Dispose();
		}
	}
}
