/*
 * Downloads a remote mini-games JSON list with WWW shortly after start or on UcitajMiniIgre, finds
 * the entry whose gamename equals gameName, and reads its version. A version above the stored one
 * flags an update. With a newer mini-games version or a forced reload, it stores each matching
 * entry's localized names, type, key and link in PlayerPrefs under indexed keys, then downloads
 * their icons as PNG files. The stored mini-games version advances only when every icon download
 * succeeds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 
using LitJson;
using System.IO;
using System;




/// <summary>
/// Holder for the fields read from one JSON entry.
/// </summary>
public class parseJSON
{
	public string versionAndroid;
	public string gameName;
	public string iconlink;
	public string type;
	public string key;
	public string link;
    public string[] nameLocalized;
}


public class jsonTest : MonoBehaviour {
	public string gameName;
	List<parseJSON> itemsCross;
	/// <summary>
	/// Set by UcitajMiniIgre to force the rewrite even when the version has not grown; cleared as
	/// soon as that pass starts.
	/// </summary>
	bool reloadCrossImages;

	/// <summary>
	/// Index of the first entry whose gamename matches; it keeps its previous value (0 at first)
	/// when no entry matches.
	/// </summary>
	int indexForCross;
	int versionNum;
	void Start()
	{
		StartCoroutine ("UcitajJson");
	}

	public void UcitajMiniIgre()
	{
		reloadCrossImages = true;
		StartCoroutine ("UcitajJson");
	}

	IEnumerator UcitajJson()
	{
		
		yield return new WaitForSeconds (0.1f);
		itemsCross = new List<parseJSON>();
		string url="https://minigames.example/miniGamesJSON.json";
	
		WWW www= new WWW(url);
		yield return www;

		if (www.error==null){
			// The index search completes before ProcessjsonCross reads versionAndroid at that
			// index; each of the two parses the JSON separately.
			yield return StartCoroutine(FindIndexForCross(www.data));
			Debug.Log (" ************************************* IndexForCros: " + indexForCross);
			ProcessjsonCross(www.data);
        }
        else
        {
            Debug.Log("************************************* ERROR: " + www.error);
        }

	}

	IEnumerator FindIndexForCross(string jsonString)
	{
		yield return new WaitForSeconds(0.01f);

		JsonData jsonElements = JsonMapper.ToObject(jsonString);

		// Stops at the first match, so with duplicate names the earliest entry wins.
		for (int i=0;i< jsonElements.Count;i++)
		{
			parseJSON book=new parseJSON();
			book.gameName = jsonElements[i]["gamename"].ToString();

			if (book.gameName==gameName)
			{
				indexForCross = i;
				break;
			}	

		}

	}

	void ProcessjsonCross(string jsonString)
	{
		
		JsonData jsonElements = JsonMapper.ToObject(jsonString);

		parseJSON book;


		string versionPom =jsonElements[indexForCross]["versionAndroid"].ToString();
		// Int32.Parse throws on a non-numeric versionAndroid, which ends this method. Because the
		// stored value defaults to 2, a remote version of 2 or less never raises the update flag
		// on a fresh install; remote 5 against stored 3 stores 5 and sets updateDostupan.
		versionNum= Int32.Parse(versionPom);
		if (versionNum > PlayerPrefs.GetInt ("dostupanUpdate", 2)) {
			PlayerPrefs.SetInt ("dostupanUpdate", versionNum);
			Komunikacija.updateDostupan = true;
		}


        if (versionNum > PlayerPrefs.GetInt("versionMiniGames",0) || reloadCrossImages) {

			reloadCrossImages = false;
			string pathIconMiniGames = Application.persistentDataPath + "/IconMiniGames";
			DirectoryInfo dirIconMiniGames = new DirectoryInfo (pathIconMiniGames);
			// The old icon folder is deleted with its contents before a rewrite, so stale icons
			// never remain beside new ones.
			if (Directory.Exists (pathIconMiniGames)) {
				dirIconMiniGames.Delete (true);
			}


			Debug.Log ("TrenutnaVerzija Jsona "+versionNum +" jsonElements.Count: " + jsonElements.Count);
			int brojacBrojIgara = 0;
            int brojacGleda = 0;
            string pomm = string.Empty;
            // Starts at the matched index and, through the check below, collects only entries with
            // a non-empty iconlink and the same gamename.
            for (int i= indexForCross;i< jsonElements.Count;i++)
			{
				book=new parseJSON();
				book.gameName = jsonElements[i]["gamename"].ToString();
				book.iconlink = jsonElements[i]["iconlink"].ToString();
				book.type = jsonElements[i]["type"].ToString();
				book.key = jsonElements[i]["key"].ToString();
				book.link = jsonElements[i]["link"].ToString();
				if (!string.IsNullOrEmpty(book.iconlink)  && book.gameName==gameName )
                {


                    // Copies the 26 fields jez0 to jez25. Keys use GameNames when the entry has a
                    // key and GameNamesExt when not, followed by the entry counter and the
                    // language index; entry 0 with language 12 gives GameNames012.
                    for (int j = 0; j < 26; j++)
                    {

                        if (!string.IsNullOrEmpty(book.key))
                        {
                            PlayerPrefs.SetString("GameNames" + brojacGleda.ToString() + j.ToString(), jsonElements[i]["jez" + j].ToString());
                        }
                        else
                        {
                            PlayerPrefs.SetString("GameNamesExt" + brojacGleda.ToString() + j.ToString(), jsonElements[i]["jez" + j].ToString());
                        }


                    }
                    PlayerPrefs.SetString("GamesType" + brojacGleda.ToString(), book.type);
                    PlayerPrefs.SetString("GamesKey" + brojacGleda.ToString(), book.key);
                    PlayerPrefs.SetString("GamesLink" + brojacGleda.ToString(), book.link);
                    LoadElementsCross (book);
					brojacBrojIgara++;
                    brojacGleda++;
                }
			}
			// NumOfGames is left unchanged when no entry matched.
			if (brojacBrojIgara > 0) {
				PlayerPrefs.SetInt("NumOfGames",brojacBrojIgara);
			}
		
		
			StartCoroutine("SavePicturesCross");
		}
	}


	void LoadElementsCross(parseJSON book)
	{
		itemsCross.Add(book);
	}

	IEnumerator SavePicturesCross()
	{
		if (!Directory.Exists(Application.persistentDataPath + "/IconMiniGames"))
		{
			Directory.CreateDirectory(Application.persistentDataPath + "/IconMiniGames");
			
		}
		// Waits until Unity's cache system is ready before the downloads start.
		while ( !Caching.ready ) 
		{
			yield return null;
		}
		
		int error = 0;
		for (int i=0;i<itemsCross.Count;i++)
		{
			WWW www=new WWW(itemsCross[i].iconlink.ToString());
			yield return www;
			if (www.error ==null)
			{
				// Each icon is loaded into a texture, re-encoded as PNG and written as PhotoN.png,
				// where N is its position in itemsCross.
				Texture2D temp = new Texture2D(128,128,TextureFormat.RGB24,false);
				www.LoadImageIntoTexture(temp);
				
				byte[] fileData;
				fileData=temp.EncodeToPNG();
				string path = Application.persistentDataPath + "/IconMiniGames/Photo"+i+".png";
				File.WriteAllBytes(path,fileData);	
				

			}
			else{
				error++;
			}
		}
		yield return new WaitForSeconds (1);
		Resources.UnloadUnusedAssets ();

		// A single failed download keeps the old versionMiniGames, so the next run with the same
		// remote version refreshes again.
		if (error == 0) {
			PlayerPrefs.SetInt ("versionMiniGames", versionNum);
		}
	}
}
