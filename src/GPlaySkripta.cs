using System.IO;
using UnityEngine;

/// <summary>
/// Sign-in, leaderboards, achievements and the cloud save slots, through the Social API.
/// Lives on the object "GooglePlay", which is kept across scenes. The cloud copy of a slot is a file
/// in persistentDataPath (CloudSave1.txt for slot 1). Answers go to the settings screen ("0SettingsEkran")
/// and to KontrolaProtokaKrozEkrane, when they are in the scene.
/// </summary>
public class GPlaySkripta : MonoBehaviour
{
	/// <summary>
	/// Leaderboard ids by the type that Komunikacija's ScoreZa* methods pass.
	/// </summary>
	private string[] leaderboardi = new string[] { "Smash", "Flappy", "Spikes", "Snake", "WatchOut", "Jump", "Majmuni", "Chicken" };

	/// <summary>
	/// LogujSe's snimiPosle, kept for the sign-in's answer; ucitajPosle while the sign-in that Load
	/// started has not answered.
	/// </summary>
	private bool snimiPosle, ucitajPosle;

	/// <summary>
	/// The cloud copy of save slot `slot`.
	/// </summary>
	public static string PutanjaOblaka(int slot)
	{
		return Path.Combine(Application.persistentDataPath, "CloudSave" + slot + ".txt");
	}

	public void PublishScore(int type, int score)
	{
		Social.ReportScore(score, leaderboardi[type], ObjavljenRezultat);
	}

	void ObjavljenRezultat(bool uspeh)
	{
		Debug.Log("PublishScore: " + uspeh);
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
	/// in: the save slots open right after.
	/// </summary>
	public void LogujSe(bool snimiPosle)
	{
		this.snimiPosle = snimiPosle;
		Social.localUser.Authenticate(Prijavljen);
	}

	/// <summary>
	/// The sign-in's answer: the settings learn it, then the save slots or the saved ones open when
	/// Save or Load asked for them.
	/// </summary>
	void Prijavljen(bool uspeh)
	{
		if (GameObject.Find("0SettingsEkran") != null)
			GameObject.Find("0SettingsEkran").SendMessage("ProverioGoogle", uspeh ? "prijavljen" : "nije prijavljen");
		if (snimiPosle)
			_SaveToCloud();
		else if (ucitajPosle)
			_LoadFromCloud();
	}

	/// <summary>
	/// Opens the save slots (SaveGame writes the chosen one to the cloud).
	/// </summary>
	public void _SaveToCloud()
	{
		JaviProtoku(Social.localUser.authenticated ? "UpaliSaveGameEkran" : "ProveriNetIliClaud");
	}

	/// <summary>
	/// Opens the saved slots, signing in first when not signed in. With none saved the settings hide
	/// their Load button.
	/// </summary>
	public void _LoadFromCloud()
	{
		ucitajPosle = !ucitajPosle && !Social.localUser.authenticated;
		if (ucitajPosle)
			LogujSe(false);
		else if (!Social.localUser.authenticated)
			JaviProtoku("ProveriNetIliClaud");
		else if (PlayerPrefs.GetInt("brojSacuvanihProgresa") > 0)
			JaviProtoku("UpaliLoadGameEkran");
		else if (GameObject.Find("0SettingsEkran") != null)
			GameObject.Find("0SettingsEkran").SendMessage("ImaSaveove", false);
	}

	/// <summary>
	/// KontrolaProtokaKrozEkrane opens the slots or shows the matching dialog (cloud error, check
	/// internet, saved).
	/// </summary>
	public static void JaviProtoku(string poruka)
	{
		if (GameObject.Find("KontrolaProtokaKrozEkrane") != null)
			GameObject.Find("KontrolaProtokaKrozEkrane").SendMessage(poruka);
	}
}
