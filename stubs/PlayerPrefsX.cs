// Stand-in for PlayerPrefsX: int arrays kept through PlayerPrefs, as comma-separated text.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	/// <summary>The array stored under key, or defaultSize copies of defaultValue when none is.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		string stored = PlayerPrefs.GetString(key, null);
		return stored == null ? Enumerable.Repeat(defaultValue, defaultSize).ToArray()
			: stored.Split(',', System.StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
	}

	public static void SetIntArray(string key, int[] intArray) => PlayerPrefs.SetString(key, string.Join(",", intArray));
}
