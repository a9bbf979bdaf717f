// Stands in for the outside "PlayerPrefsX" plug-in: arrays stored through PlayerPrefs. Own code, written from
// the callers in src/; an array is kept as one string of numbers separated by commas (invariant culture).
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Int and Vector3 arrays kept in PlayerPrefs as comma separated strings.
/// </summary>
public class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] values)
	{
		PlayerPrefs.SetString(key, string.Join(",", values));
		return true;
	}

	/// <summary>A missing key gives an array of defaultSize elements, each defaultValue.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] niz = new int[defaultSize];
			for (int i = 0; i < defaultSize; i++) niz[i] = defaultValue;
			return niz;
		}
		return Array.ConvertAll(Delovi(key), s => int.Parse(s, CultureInfo.InvariantCulture));
	}

	/// <summary>Stores x, y and z of each vector one after another.</summary>
	public static bool SetVector3Array(string key, Vector3[] values)
	{
		string[] brojevi = new string[values.Length * 3];
		for (int i = 0; i < values.Length; i++)
		{
			brojevi[i * 3] = values[i].x.ToString("R", CultureInfo.InvariantCulture);
			brojevi[i * 3 + 1] = values[i].y.ToString("R", CultureInfo.InvariantCulture);
			brojevi[i * 3 + 2] = values[i].z.ToString("R", CultureInfo.InvariantCulture);
		}
		PlayerPrefs.SetString(key, string.Join(",", brojevi));
		return true;
	}

	/// <summary>A missing key gives an empty array.</summary>
	public static Vector3[] GetVector3Array(string key)
	{
		string[] brojevi = Delovi(key);
		Vector3[] niz = new Vector3[brojevi.Length / 3];
		for (int i = 0; i < niz.Length; i++)
		{
			niz[i] = new Vector3(float.Parse(brojevi[i * 3], CultureInfo.InvariantCulture),
				float.Parse(brojevi[i * 3 + 1], CultureInfo.InvariantCulture),
				float.Parse(brojevi[i * 3 + 2], CultureInfo.InvariantCulture));
		}
		return niz;
	}

	static string[] Delovi(string key)
	{
		string tekst = PlayerPrefs.GetString(key);
		return tekst == null || tekst == "" ? new string[0] : tekst.Split(',');
	}
}
