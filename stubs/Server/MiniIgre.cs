// The mini-games feed of the stand-in server: the JSON list that jsonTest reads (naming the version the server was
// started with) and one icon per game.
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

public sealed partial class StandinServer
{
	/// <summary>Eleven games of this app ("mini", key = game number), then four companion apps ("store", link = package).</summary>
	static readonly string[] Imena = { "Iks Oks", "Jelly Smash", "Catch the Bone", "Jumping", "Spikes", "Flappy", "Charlie vs Cat", "Snake", "Music Room", "Red Hands", "Catch the Puppy",
		"Companion App 1", "Companion App 2", "Companion App 3", "Companion App 4" };

	partial void DodajMiniIgre(int verzija)
	{
		StringBuilder json = new StringBuilder("[");
		for (int i = 0; i < Imena.Length; i++)
		{
			bool mini = i < 11;
			json.Append(i == 0 ? "" : ",").Append("{\"gamename\":\"\",\"versionAndroid\":\"" + verzija + "\",\"iconlink\":\"https://minigames.example/icons/" + i + ".png\"")
				.Append(",\"type\":\"" + (mini ? "mini" : "store") + "\",\"key\":\"" + (mini ? (i + 1).ToString() : "") + "\",\"link\":\"" + (mini ? "" : "com.example.game" + i) + "\"");
			for (int j = 0; j < 26; j++) json.Append(",\"jez" + j + "\":\"" + Imena[i] + "\"");
			json.Append("}");
		}
		byte[] lista = Encoding.UTF8.GetBytes(json.Append("]").ToString());
		rute["/miniGamesJSON.json"] = z => (200, "application/json", lista);
		for (int i = 0; i < Imena.Length; i++)
		{
			byte[] ikonica = Png(8, (byte)(i * 16));
			rute["/icons/" + i + ".png"] = z => (200, "image/png", ikonica);
		}
	}

	/// <summary>A plain grey square PNG of the given size and shade.</summary>
	static byte[] Png(int n, byte siva)
	{
		MemoryStream piksela = new MemoryStream();
		using (ZLibStream z = new ZLibStream(piksela, CompressionLevel.Fastest, true))
			for (int y = 0; y < n; y++)
			{
				z.WriteByte(0);
				for (int x = 0; x < n; x++) z.Write(new[] { siva, siva, siva });
			}
		MemoryStream png = new MemoryStream();
		png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
		Deo(png, "IHDR", new byte[] { 0, 0, 0, (byte)n, 0, 0, 0, (byte)n, 8, 2, 0, 0, 0 });
		Deo(png, "IDAT", piksela.ToArray());
		Deo(png, "IEND", new byte[0]);
		return png.ToArray();
	}

	static void Deo(MemoryStream png, string tip, byte[] podaci)
	{
		byte[] telo = new byte[4 + podaci.Length];
		Encoding.ASCII.GetBytes(tip).CopyTo(telo, 0);
		podaci.CopyTo(telo, 4);
		uint crc = 0xFFFFFFFF;
		foreach (byte b in telo)
		{
			crc ^= b;
			for (int k = 0; k < 8; k++) crc = (crc >> 1) ^ (0xEDB88320 & (uint)-(int)(crc & 1));
		}
		png.Write(Be((uint)podaci.Length));
		png.Write(telo);
		png.Write(Be(~crc));
	}

	static byte[] Be(uint v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
}
