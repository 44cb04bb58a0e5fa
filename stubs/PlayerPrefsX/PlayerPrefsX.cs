// Replaces the community PlayerPrefsX script (arrays over PlayerPrefs): an array is kept under its
// key as one PlayerPrefs string of comma-separated values (bools as 1/0).
using System;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetIntArray(string key, int[] intArray)
	{
		PlayerPrefs.SetString(key, string.Join(",", intArray));
		return true;
	}

	// Without the key: an array of defaultSize filled with defaultValue.
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (!PlayerPrefs.HasKey(key))
		{
			int[] def = new int[defaultSize];
			for (int i = 0; i < defaultSize; i++)
			{
				def[i] = defaultValue;
			}
			return def;
		}
		string s = PlayerPrefs.GetString(key);
		if (s.Length == 0)
		{
			return new int[0];
		}
		return Array.ConvertAll(s.Split(','), int.Parse);
	}

	public static bool SetBoolArray(string key, bool[] boolArray)
	{
		return SetIntArray(key, Array.ConvertAll(boolArray, b => b ? 1 : 0));
	}

	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
	{
		return Array.ConvertAll(GetIntArray(key, defaultValue ? 1 : 0, defaultSize), v => v != 0);
	}
}
