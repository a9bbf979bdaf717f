using System.IO;
using UnityEngine;

/// <summary>
/// Sign-in, leaderboards, achievements and the cloud copy of the progress, through the Social API.
/// Lives on the object "GooglePlay", which is kept across scenes. The cloud copy is the file
/// CloudSave.txt in persistentDataPath. Answers go to the settings screen ("0SettingsEkran") and to
/// KontrolaProtokaKrozEkrane, when they are in the scene.
/// </summary>
public class GPlaySkripta : MonoBehaviour
{
	/// <summary>
	/// Leaderboard ids by the type that Komunikacija's ScoreZa* methods pass.
	/// </summary>
	private string[] leaderboardi = new string[] { "Smash", "Flappy", "Spikes", "Snake", "WatchOut", "Jump", "Majmuni", "Chicken" };

	private string PutanjaOblaka()
	{
		return Path.Combine(Application.persistentDataPath, "CloudSave.txt");
	}

	public void PublishScore(int type, int score)
	{
		Social.ReportScore(score, leaderboardi[type], uspeh => Debug.Log("PublishScore " + leaderboardi[type] + " " + score + ": " + uspeh));
	}

	public void ShowLeaderBoard(int kojaIgrica)
	{
		Social.ShowLeaderboardUI();
	}

	public void PrikaziAchivmente()
	{
		Social.ShowAchievementsUI();
	}

	/// <summary>
	/// Signs the player in. snimiPosle comes from the settings' Save button pressed while not signed
	/// in: the progress is saved to the cloud right after.
	/// </summary>
	public void LogujSe(bool snimiPosle)
	{
		Social.localUser.Authenticate(uspeh =>
		{
			GameObject podesavanja = GameObject.Find("0SettingsEkran");
			if (podesavanja != null)
			{
				podesavanja.SendMessage("ProverioGoogle", uspeh ? "prijavljen" : "nije prijavljen");
				if (uspeh && !File.Exists(PutanjaOblaka()))
					podesavanja.SendMessage("ImaSaveove", false);
			}
			if (snimiPosle)
			{
				if (uspeh)
					_SaveToCloud();
				else
					JaviProtoku("ProveriNetIliClaud");
			}
		});
	}

	public void _SaveToCloud()
	{
		if (!Social.localUser.authenticated)
		{
			JaviProtoku("ProveriNetIliClaud");
			return;
		}
		try
		{
			File.WriteAllText(PutanjaOblaka(), SaveGame.Zapakuj());
			JaviProtoku("UspesnoSnimljenoNaClaud");
		}
		catch (IOException)
		{
			JaviProtoku("GreskaUSnimanjuNaClaud");
		}
	}

	/// <summary>
	/// Puts the cloud copy back and reloads the rooms. Without a copy the settings hide their Load
	/// button.
	/// </summary>
	public void _LoadFromCloud()
	{
		GameObject podesavanja = GameObject.Find("0SettingsEkran");
		if (!Social.localUser.authenticated)
		{
			JaviProtoku("ProveriNetIliClaud");
		}
		else if (!File.Exists(PutanjaOblaka()))
		{
			if (podesavanja != null)
				podesavanja.SendMessage("ImaSaveove", false);
		}
		else
		{
			SaveGame.Raspakuj(File.ReadAllText(PutanjaOblaka()));
			if (podesavanja != null)
				podesavanja.SendMessage("OsveziPosleLoad");
			SaveGame.UcitajGlavnuScenu();
		}
	}

	/// <summary>
	/// KontrolaProtokaKrozEkrane shows the matching dialog (cloud error, check internet, saved).
	/// </summary>
	private void JaviProtoku(string poruka)
	{
		if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage(poruka);
	}
}
