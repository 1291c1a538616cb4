using UnityEngine.Advertisements;

public static class MovieManager
{
	/// <summary>
	/// The free refill's oil, as PlayerEditManager's oilPlus.
	/// </summary>
	const int freeOil = 100;

	/// <summary>
	/// Plays a reward movie; watched to the end, it refills the oil.
	/// </summary>
	public static void MovieShow()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = MovieFinished });
		}
	}

	static void MovieFinished(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			PlayerEditManager.instance.SupplyOil(freeOil);
		}
	}
}
