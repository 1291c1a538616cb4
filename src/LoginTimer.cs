using UnityEngine;
using System;

public static class LoginTimer
{
	/// <summary>
	/// Today's best, kept under a key of the day's date.
	/// </summary>
	public static int DailyBest
	{
		get
		{
			return PlayerPrefs.GetInt("DailyBest" + DateTime.Now.ToString("yyyyMMdd"));
		}
	}
}
