using System;

/// <summary>
/// The start: `dotnet run --project Player`. Boots scene 0 and reads one command a line from standard input.
/// Settings (environment): PLAYER_DATA, the data folder (default PlayerData/ beside the working folder);
/// STANDIN_SERVER, the base address of the stand-in server on this machine that the scripts' hosts go to;
/// DEVICE_SOUND_DOWN (any value), a device whose sound is turned down.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		Igra.Pokreni(Environment.GetEnvironmentVariable("PLAYER_DATA"), Environment.GetEnvironmentVariable("STANDIN_SERVER"),
			!string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DEVICE_SOUND_DOWN")));
		string red;
		while (!Igra.Zavrseno && (red = Console.ReadLine()) != null)
			Igra.Komanda(red);
		Igra.Zavrsi();
		return 0;
	}
}
