// Stand-in for the framework's RecordStore: store N is files N/1, N/2, ... in the save folder (env PYRAMID_SAVE, default "save"); missing records come from res/records/N/.
namespace bririlin.unity.io
{
	using System;
	using System.IO;

	public class RecordStore
	{
		private static readonly object lock_ = new object();
		private readonly int store_;

		private RecordStore(int store)
		{
			store_ = store;
		}

		private static string SavePath(int store, int rec)
		{
			string dir = Environment.GetEnvironmentVariable("PYRAMID_SAVE");
			return Path.Combine(Path.GetFullPath(string.IsNullOrEmpty(dir) ? "save" : dir), store.ToString(), rec.ToString());
		}

		private static string ShippedPath(int store, int rec)
		{
			return Path.Combine(AppContext.BaseDirectory, "res", "records", store.ToString(), rec.ToString());
		}

		private static bool Exists(int store, int rec)
		{
			return File.Exists(SavePath(store, rec)) || File.Exists(ShippedPath(store, rec));
		}

		public static void CreateRecordStore()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(SavePath(0, 1)));
		}

		public static RecordStore OpenRecordStore(int store)
		{
			return new RecordStore(store);
		}

		public static byte[] ReadRecord(int store, int rec)
		{
			lock (lock_)
			{
				string path = File.Exists(SavePath(store, rec)) ? SavePath(store, rec) : ShippedPath(store, rec);
				if (!File.Exists(path))
				{
					throw new IOException("no record " + store + "/" + rec);
				}
				return File.ReadAllBytes(path);
			}
		}

		private static void WriteRecord(int store, int rec, byte[] data)
		{
			lock (lock_)
			{
				string path = SavePath(store, rec);
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				File.WriteAllBytes(path, data);
			}
		}

		public byte[] ReadRecord(int rec)
		{
			return ReadRecord(store_, rec);
		}

		public void SetRecord(int rec, byte[] data)
		{
			if (!Exists(store_, rec))
			{
				throw new IOException("no record " + store_ + "/" + rec);
			}
			WriteRecord(store_, rec, data);
		}

		public int GetNumRecords()
		{
			int n = 0;
			while (Exists(store_, n + 1))
			{
				n++;
			}
			return n;
		}

		public int AddRecord(byte[] data)
		{
			lock (lock_)
			{
				int rec = GetNumRecords() + 1;
				WriteRecord(store_, rec, data);
				return rec;
			}
		}

		public int AddRecord(int size)
		{
			return AddRecord(new byte[size]);
		}

		public void RemoveLastRecord()
		{
			File.Delete(SavePath(store_, GetNumRecords()));
		}

		public void CloseRecordStore()
		{
		}
	}
}
