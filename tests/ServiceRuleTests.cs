// The rules the service jobs rest on: time away, account, ad table and draw, rankings, dialogs, requests.
using System;
using System.Collections.Generic;
using System.Linq;
using Cross;
using Cross.Android.Ad;
using Cross.WebService;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests the rules that the game's service code relies on: time away from the game, account
/// re-registration, the install report, the ad settings table and its slot draw, the video-ad
/// chance, rankings, stage dialogs and failed requests. Each test drives real components or static
/// managers and then checks a saved preference, a callback result or requests and calls recorded by
/// the shared GameTest base. Tests that need a failing server point GAME_SERVER_URL at a loopback
/// address before launching, and the install report test points it back to Url to recover.
/// </summary>
public class ServiceRuleTests : GameTest
{
	/// <summary>
	/// Loopback port 1, where no server is expected to listen, so requests sent here fail.
	/// </summary>
	const string Offline = "http://127.0.0.1:1";

	/// <summary>
	/// Cases: an end saved 90 s ago reports about 90 while online; with no saved end, or while
	/// offline, nothing is reported.
	/// </summary>
	[Theory]
	[InlineData(-90, true, 90)]
	[InlineData(null, true, null)]
	[InlineData(-90, false, null)]
	public void TimeAwayIsServerTimeMinusTheSavedEnd(int? savedEnd, bool online, int? reported)
	{
		if (savedEnd != null) PlayerPrefs.SetString("ENDTIME", DateTime.Now.AddSeconds(savedEnd.Value).ToString());
		if (!online) Environment.SetEnvironmentVariable("GAME_SERVER_URL", Offline);
		int? got = null;
		CrossTimeGet time = new GameObject("time").AddComponent<CrossTimeGet>();
		time.timeGetAction = s => got = s;
		time.EndTimeGet();
		Do("wait 0.1");
		Assert.Equal(reported == null, got == null);
		// The one-second tolerance covers the clock ticking between saving the end and reading the
		// server time.
		if (got != null) Assert.InRange(got.Value, reported.Value - 1, reported.Value + 1);
	}

	[Fact]
	public void SavedEndTimeIsTheServersStartTimePlusThePlayTime()
	{
		CrossTimeGet time = new GameObject("time").AddComponent<CrossTimeGet>();
		time.EndTimeGet();
		Do("wait 0.1");
		// With -120 the saved end should land 120 s after now, give or take two seconds.
		time.pauseEndTimeRealtime = -120;
		time.SaveEndTime();
		Assert.InRange((DateTime.Parse(PlayerPrefs.GetString("ENDTIME")) - DateTime.Now).TotalSeconds, 118, 122);
	}

	[Fact]
	public void AnIdUnknownToTheServerIsReplacedByRegisteringAgain()
	{
		// A stale id must be replaced during Launch, and daily history must then go out under the
		// new id.
		Utility.GenerateId = "stale";
		Launch();
		string id = Utility.GenerateId;
		Assert.NotEqual("stale", id);
		Assert.Contains("generateId=" + id, Sent("history/updateUserDailyHistory"));
	}

	[Fact]
	public void InstallReportIsSentAgainAfterAFailedStart()
	{
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Offline);
		Launch();
		// A flag of 0 means the install report is not marked done after an offline start; once
		// relaunched online it becomes 1 and exactly one report carries the device id.
		Assert.Equal(0, PlayerPrefs.GetInt(RewardFirstThrow.UserInsertInstallInfoKey));
		Do("quit");
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Url);
		Relaunch();
		Launch();
		Assert.Equal(1, PlayerPrefs.GetInt(RewardFirstThrow.UserInsertInstallInfoKey));
		Assert.Single(Sent("user/insert_install_info"), s => s.Contains(Utility.DeviceId));
	}

	static AdTable.Status Row(string fields)
	{
		// Appending twelve zeros lets short rows parse, so "3,1,100" gives id 3, active 1, state01
		// 100 and zero for the rest.
		int[] v = fields.Split(',').Select(int.Parse).Concat(new int[12]).ToArray();
		var row = new AdTable.Status { id = v[0], active = v[1] };
		for (int i = 1; i <= 10; i++) typeof(AdTable.Status).GetField("state" + i.ToString("00")).SetValue(row, v[i + 1]);
		return row;
	}

	/// <summary>
	/// Cases: no table gives slot 0 with no row; a table with only id 1 gives no row; an inactive
	/// or all-zero id 3 row gives slot 0; state01 of 100 gives slot 1, state10 gives slot 10; an id
	/// 1003 row with state02 100 gives slot 2.
	/// </summary>
	[Theory]
	[InlineData("", 0, false)]
	[InlineData("1,1,100", 0, false)]
	[InlineData("3,0,100", 0, true)]
	[InlineData("3,1,100", 1, true)]
	[InlineData("3,1,0,0,0,0,0,0,0,0,0,100", 10, true)]
	[InlineData("3,1,0;1003,1,0,100", 2, true)]
	[InlineData("3,1,0,0", 0, true)]
	public void AdDrawPicksASlotOfTheSettingsRow(string rows, int slot, bool withRow)
	{
		if (rows != "") SetStatic(typeof(AdManager), "AdTable", new AdTable(rows.Split(';').Select(Row).ToArray()));
		int got = -1;
		AdTable.Status status = null;
		AdManager.Judge(AdSetting.ReslutInterstitial, (i, s) => { got = i; status = s; });
		Assert.Equal((slot, withRow), (got, status != null));
	}

	[Fact]
	public void DeviceCopyOfTheAdTableKeepsTwelveFieldsPerRow()
	{
		AdTable.Status first = Row("3,1,10,20,30,40,50,60");
		first.string01 = "x";
		first.string05 = "y";
		AdManager.OldAdTable = new AdTable(first, null, Row("1003,0,5"));
		string saved = PlayerPrefs.GetString(AdManager.OldAdTableKey);
		// Each stored row has twelve fields (id, active, state01 to state05, string01 to
		// string05), so state06 is not kept and the null row writes nothing.
		Assert.Equal("3,1,10,20,30,40,50,x,,,,y,1003,0,5,0,0,0,0,,,,,", saved);
		// The two extra fields form an incomplete row that reading drops, leaving two rows.
		PlayerPrefs.SetString(AdManager.OldAdTableKey, saved + ",7,1");
		AdTable.Status[] back = AdManager.OldAdTable.list;
		Assert.Equal((2, 50, 0, "x", "y", 1003), (back.Length, back[0].state05, back[0].state06, back[0].string01, back[0].string05, back[1].id));
		// Clearing the cache forces the next read to come from the stored preference, where an
		// empty table reads back as null.
		SetStatic(typeof(AdManager), "oldAdTable", null);
		AdManager.OldAdTable = new AdTable();
		Assert.Null(AdManager.OldAdTable);
	}

	[Theory]
	[InlineData(0, false, 0)]
	[InlineData(100, false, 100)]
	[InlineData(100, true, 0)]
	public void UnityAdsChanceDecidesTheVideo(int chance, bool skip, int shown)
	{
		// Across 100 draws a chance of 0 shows no video and 100 shows one every time, unless skip
		// is set.
		for (int i = 0; i < 100; i++)
		{
			MainManagerC.UnityAdsJudge = chance;
			MainManagerC.AdCheck(skip);
		}
		Assert.Equal(shown, Rec("ad").Count);
	}

	[Fact]
	public void RankingLoadAsksForPlacesJoinedByUnderscores()
	{
		string tag = Guid.NewGuid().ToString("N");
		// A fresh tag keeps these rows apart from earlier runs, and falling scores put tag0 first.
		for (int i = 0; i < 3; i++) RankingService.InsertRankingDebug(tag + i, "p" + i, 3000000 - i, null, null, null, null, null, null, null, null);
		Do("wait 0.1");
		Ranking ranking = null;
		RankingService.LoadRankingScore(null, null, jo => ranking = jo.GetJson<Ranking>(), 0, 2);
		Do("wait 0.1");
		Assert.Equal(new[] { tag + 0, tag + 2 }, ranking.list.Select(s => s.generateId));
	}

	[Fact]
	public void RankingUpdatesWithoutAnIdFailAtOnceAndSendNothing()
	{
		var calls = new List<string>();
		Action<JsonOperation> success = jo => calls.Add("success"), failure = jo => calls.Add("failure " + jo), done = jo => calls.Add("finally " + jo);
		// Without an id each update returns null, and its failure and finally callbacks run with a
		// null operation.
		Assert.Null(RankingService.UpdateScore(5, success, failure, done));
		Assert.Null(RankingService.UpdateTotal(5, success, failure, done));
		Assert.Null(RankingService.UpdateName("x", success, failure, done));
		Assert.Null(RankingService.UpdateInt(2, "id", 5, success, failure, done));
		Assert.Equal(Enumerable.Repeat(new[] { "failure ", "finally " }, 3).SelectMany(c => c), calls);
	}

	[Theory]
	[InlineData(1, 2, true)]
	[InlineData(1, 1, false)]
	[InlineData(2, 5, true)]
	[InlineData(2, 4, false)]
	[InlineData(3, 5, false)]
	public void DialogConditionHoldsForANewerVersionOrThisStage(int ifType, int ifValue, bool shown)
	{
		ServerDataDialogStage dialog = new GameObject("dialog").AddComponent<ServerDataDialogStage>();
		Scenes.Set(dialog, "stage", 5);
		// Type 1 holds for 2 but not 1, type 2 only for the current stage 5, and type 3 for
		// neither case.
		Assert.Equal(shown, dialog.JudgeDialogIfType((DialogIfType)ifType, ifValue, 0, 0, 0));
	}

	[Fact]
	public void StageDialogIsShownByTheDevicesAlert()
	{
		PlayerPrefs.SetInt("TutorialFlag", 1);
		Launch();
		OpenGame(0, 0);
		Do("wait 0.1");
		// The dialog must reach the Android AlertDialog call with the stage's title and text.
		Assert.Contains("com.cross.android.AlertDialog.show(\"StageDialog\", \"Stage 1\", \"Collect coins and reach the goal!\", \"\", \"OK\", 17301659)", Rec("java"));
	}

	[Fact]
	public void AFailedRequestCallsFailureThenFinallyButNotSuccess()
	{
		var calls = new List<string>();
		JsonManager.Create("http://server.example:8080/App/rest/no/such/path", jo => calls.Add("success"), jo => calls.Add("failure " + jo.Error), jo => calls.Add("finally"), "a", "b").Start();
		Do("wait 0.1");
		// A 404 reply runs failure with the status text, then finally, and never success.
		Assert.Equal(new[] { "failure 404 Not Found", "finally" }, calls);
	}
}
