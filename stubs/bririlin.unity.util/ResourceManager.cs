// Stand-in for the framework's ResourceManager: reads a placeholder pack (lines "img COUNT W H", "seb COUNT FRAMES", "sound COUNT") into blank images, sprite sets and sounds.
namespace bririlin.unity.util
{
	using System.Collections.Generic;
	using bririlin.unity.io;
	using bririlin.unity.ui;

	public class ResourceManager
	{
		public Image[] img = new Image[0];
		public Seb[] seb = new Seb[0];
		public Sound[] sound = new Sound[0];

		public void Load(string name, int flag)
		{
			Load(Storage.Read(3, false, name), flag);
		}

		public void Load(byte[] pack, int flag)
		{
			List<Image> imgs = new List<Image>();
			List<Seb> sebs = new List<Seb>();
			List<Sound> sounds = new List<Sound>();
			foreach (string line in java.lang.JString.New(pack).Split('\n'))
			{
				string[] w = line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
				if (w.Length < 2)
				{
					continue;
				}
				int count = int.Parse(w[1]);
				for (int i = 0; i < count; i++)
				{
					if (w[0] == "img")
					{
						imgs.Add(new Image(int.Parse(w[2]), int.Parse(w[3])));
					}
					else if (w[0] == "seb")
					{
						sebs.Add(new Seb(this, w.Length > 2 ? int.Parse(w[2]) : 1));
					}
					else if (w[0] == "sound")
					{
						sounds.Add(new Sound());
					}
				}
			}
			img = imgs.ToArray();
			seb = sebs.ToArray();
			sound = sounds.ToArray();
		}

		public void Dispose()
		{
			img = new Image[0];
			seb = new Seb[0];
			sound = new Sound[0];
		}
	}
}
