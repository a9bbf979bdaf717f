/*
 * Holds static game state that other scripts read and write, such as score, snake length, coin
 * count and ad flags, and forwards named calls to the Android activity. Most of its handlers have
 * empty bodies.
 */
using UnityEngine;

public class KomunikacijaZmija : MonoBehaviour {

	public static bool Chartboost;

	public GameObject onemoguciKlikChartboost;
	public static bool imaVideoReklame;
	public static bool moguNotifikacije =true;
	public static bool prviPut = true;



	public static bool zoveVideoReklameIzShop;

	private bool IzUnity;


	public static int trenutanSkor;
	public static int trenutnaDuzina;

	public static int brojKoina;

	public KomunikacijaZmija()
	{


	}



	/// <summary>
	/// Gets the current Unity activity through JNI and invokes the Java method named imeFunkcije
	/// with one string argument; the using blocks release both Java references afterwards. This
	/// needs an Android player.
	/// </summary>
	void PozoviEclipse(string imeFunkcije,string parametar)
	{
		
		Debug.Log("zove eclipse iz Zmijice: " + imeFunkcije);
		using (AndroidJavaClass cls = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
			using (AndroidJavaObject obj = cls.GetStatic<AndroidJavaObject>("currentActivity"))
		{
			obj.Call(imeFunkcije,parametar);
		}
		
	}

	void Awake()
	{

	}

	void PodesiNaPocetku()
	{
	}

	public void OnemoguciResume()
	{
	}

	public void Reklame(string lok)
	{
	}

	public void ProveriVideoReklame()
	{
		PozoviEclipse("ProveraVideoReklama","aaaa");
	}

	public void ProverioReklame(string pom)
	{
	}

	public void Vibriraj()
	{
	}

	public void VibrirajGameOver()
	{
	}



}
