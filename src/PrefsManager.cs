using UnityEngine;

/// <summary>
/// Per-stage play counts (stage numbers from 1) kept in PlayerPrefs.
/// </summary>
public static class PrefsManager
{
	public static int LoadPlayCountNum(int stage)
	{
		return PlayerPrefs.GetInt("PlayCount" + stage);
	}

	public static void SavePlayCountNum(int stage)
	{
		PlayerPrefs.SetInt("PlayCount" + stage, LoadPlayCountNum(stage) + 1);
		PlayerPrefs.Save();
	}
}
