using System;
using UnityEngine.Advertisements;

public static class UnityAdsManager
{
	/// <summary>
	/// Shows a video when one is ready; the callback, when given, gets the result.
	/// </summary>
	public static void Show(Action<ShowResult> callback)
	{
		if (Advertisement.IsReady())
		{
			Advertisement.Show(null, new ShowOptions { resultCallback = callback });
		}
	}
}
