using UnityEngine;

public static class RankingManager
{
	/// <summary>
	/// The player's name on the rankings.
	/// </summary>
	public static string UserName
	{
		get
		{
			return PlayerPrefs.GetString("RankingUserName", "Player");
		}
	}
}
