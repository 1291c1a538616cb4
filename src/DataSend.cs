using Cross;

/// <summary>
/// Sends a finished run's history; the first values follow MyGameManager's own history calls
/// (unused, unused, stage, clear, then the run's figures).
/// </summary>
public static class DataSend
{
	public static void SendCommonHistroy(int stage, int clear, int coin, int time, int maxCoin, bool serverScoreActive)
	{
		Cross.WebService.Service.InsertCommonHistory(CommonHistoryType.Stage, Utility.GenerateId, null, null, stage, clear, coin, time, maxCoin
			, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);

		if (serverScoreActive)
		{
			JsonManager.Create(Url.ReplaceLoadHistoryCommon, null, null, null,
				"generate_id", Utility.GenerateId, "stage_id", stage, "score", coin, "time", time).Start();
		}
	}

	public static void SendCommonHistroyArcade(int stage, int clear, int phase, int time)
	{
		Cross.WebService.Service.InsertCommonHistory(CommonHistoryType.Arcade, Utility.GenerateId, null, null, stage, clear, phase, time
			, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
	}
}
