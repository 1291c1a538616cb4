// One test per job of the design (1-21), played through the example's scenes and commands.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Cross;
using Cross.Android.Ad;
using Cross.WebService;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests : GameTest
{
	/// <summary>
	/// Goes from the title to the stage list and presses stage button n. Each wait gives the new
	/// scene time to load before the next press.
	/// </summary>
	static void PlayStage(int n) => Do("press StageMode", "wait 0.5", "press " + n, "wait 0.2");
	/// <summary>
	/// Goes from the title to the hangar, then planet select, then start. Each wait gives the scene
	/// half a second before the next press.
	/// </summary>
	static void PlayArcade() => Do("press ArcadeMode", "wait 0.5", "press PlanetSelect", "wait 0.5", "press Start", "wait 0.2");

	/// <summary>
	/// Marks the tutorial done and one play counted before launching, so pressing a stage starts it
	/// directly. Without these flags the first play opens help (Job06) or the tutorial.
	/// </summary>
	static void StoryReady()
	{
		PlayerPrefs.SetInt("TutorialFlag", 1);
		PlayerPrefs.SetInt("PlayCount1", 1);
		Launch();
	}

	/// <summary>
	/// The seeded prefs must be loaded into MainManager and the status table on the first launch,
	/// which also grants 800 oil and 100 sozai. The second launch after quit must still read 800
	/// and 100, so the grant is given only once.
	/// </summary>
	[Fact]
	public void Job01_StartLoadsSavedDataAndGivesFirstLaunchOilOnce()
	{
		PlayerPrefs.SetInt("BESTSCORE3", 7);
		PlayerPrefs.SetInt("StageClearFlag3", 1);
		PlayerPrefs.SetInt("planetBest2", 9);
		PlayerPrefs.SetInt("PlayerStatus1Info2", 4);
		Launch();
		Assert.Equal(7, Main.allBestScoreSum);
		Assert.True(Main.stageClearFlag[3]);
		Assert.Equal(9, Main.planetBestScores[2]);
		Assert.Equal(4, PlayerStatusManager.instance.playerStatus[1].statusLevels[2]);
		Assert.Equal((800, 100), (Main.oilValue, Main.sozaiValue));
		Assert.Contains("bgm_title", Rec("sound"));
		// Quit lets the game save, and Relaunch clears the statics, so the next Launch reads only
		// the saved data.
		Do("quit");
		Relaunch();
		Launch();
		Assert.Equal((800, 100), (Main.oilValue, Main.sozaiValue));
	}

	/// <summary>
	/// The first launch creates an id, registers it, sends the daily history and reports install
	/// info. The second launch must reuse the saved id and send the daily history again, two in
	/// all, while still leaving a single install report for this device.
	/// </summary>
	[Fact]
	public void Job02_AccountRegistersThenLogsInAndReportsInstallOnce()
	{
		Launch();
		string id = Utility.GenerateId, device = Utility.DeviceId;
		Assert.False(string.IsNullOrEmpty(id));
		Assert.Contains(Sent("referrer/registerGenerateId"), s => s == "generateId=" + id);
		Assert.Contains(Sent("history/updateUserDailyHistory"), s => s == "generateId=" + id);
		Assert.Single(Sent("user/insert_install_info"), s => s.Contains(device));
		// The wait lets the result of Check arrive before UnityAdsJudge is read.
		MainManagerC.Check();
		Do("wait 0.1");
		Assert.Equal(30, MainManagerC.UnityAdsJudge);
		Do("quit");
		Relaunch();
		Launch();
		Assert.Equal(id, Utility.GenerateId);
		Assert.Equal(2, Sent("history/updateUserDailyHistory").Count(s => s == "generateId=" + id));
		Assert.Single(Sent("user/insert_install_info"), s => s.Contains(device));
	}

	/// <summary>
	/// Setting Shokai skips the first-launch grant, so oil starts at the stored 100. The expected
	/// values fit one oil per 100 seconds plus one. 1050 s away gives 10 + 1 = 11, so 111. 5050 s
	/// before resume gives 50 + 1 = 51, so 162.
	/// </summary>
	[Fact]
	public void Job03_TimeAwayAddsOilOnStartAndOnResume()
	{
		PlayerPrefs.SetInt("Shokai", 1);
		PlayerPrefs.SetInt("Oil", 100);
		PlayerPrefs.SetString("ENDTIME", DateTime.Now.AddSeconds(-1050).ToString());
		Launch();
		Assert.Equal(111, Main.oilValue);
		// Pause must already have written the current oil to prefs.
		Do("pause");
		Assert.Equal(111, PlayerPrefs.GetInt("Oil"));
		PlayerPrefs.SetString("ENDTIME", DateTime.Now.AddSeconds(-5050).ToString());
		Do("resume", "wait 0.2");
		Assert.Equal(162, Main.oilValue);
		// Port 1 refuses connections, so this launch runs without the server. The seconds between
		// these launches are below the 200 s threshold that TimeToOilPlus needs, so the final
		// online launch must still show 162.
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:1");
		Do("quit");
		Relaunch();
		Launch();
		Do("wait 2", "quit");
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Url);
		Relaunch();
		Launch();
		Assert.Equal(162, Main.oilValue);
	}

	/// <summary>
	/// Rate opens the store page and Plus opens the developer page, recorded in that order. Moving
	/// between scenes through both modes must keep a single MainManager and carry over the oil
	/// value set here.
	/// </summary>
	[Fact]
	public void Job04_TitleMenuStartsModesAndOpensLinks()
	{
		Launch();
		Do("press Menu", "wait 0.5", "press Rate", "press Plus");
		Assert.Collection(Rec("url"), u => Assert.StartsWith("market://details?id=com.", u), u => Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Games", u));
		Main.oilValue = 5;
		Do("press StageMode", "wait 0.2");
		Assert.Equal(("StageSelect", 0), (Scene, Main.nowMode));
		Do("press Back", "wait 0.2", "press ArcadeMode", "wait 0.2");
		Assert.Equal(("PlayerEdit", 1), (Scene, Main.nowMode));
		Assert.Single(UnityEngine.Object.FindObjectsOfType<MainManager>());
		Assert.Equal(5, Main.oilValue);
	}

	[Fact]
	public void Job05_StageSelectShowsProgressLocksAndStartsStages()
	{
		// Stage 0, cleared with best 12, shows full coins and grade S. That clear unlocks stage 1,
		// which shows 0 of 20 and grade D. Stage 2 stays locked, so pressing it later leaves the
		// scene unchanged.
		PlayerPrefs.SetInt("BESTSCORE0", 12);
		PlayerPrefs.SetInt("StageClearFlag0", 1);
		StoryReady();
		Do("press StageMode", "wait 1");
		Assert.Equal(("012/012", "S"), (Shown("0/Coins"), Shown("0/Rate/Grade")));
		Assert.Equal(("000/020", "D"), (Shown("1/Coins"), Shown("1/Rate/Grade")));
		Assert.False(Find<Image>("1/Locked").enabled);
		Assert.True(Find<Image>("2/Locked").enabled);
		Assert.Equal("BestSum : 12", Shown("BestSum"));
		Ranking ranking = null;
		// The callback runs only after the wait lets the reply arrive, so the ranking is read
		// after the wait. The best score must be listed under the default name.
		RankingService.LoadRankingScore(r => ranking = r);
		Do("wait 0.1");
		Assert.Contains(ranking.list, s => s.generateId == Utility.GenerateId && s.score == 12 && s.userName == "Player");
		Do("press 2", "wait 0.2");
		Assert.Equal("StageSelect", Scene);
		Do("press 1", "wait 0.2");
		Assert.Equal(("GameScene", 1), (Scene, Main.nowStageNum));
	}

	/// <summary>
	/// With no tutorial flag, pressing a stage opens help instead of the game. Three Next presses
	/// reach the fourth and last page, where Next hides. Closing help starts stage 0, even though
	/// stage 3 was pressed.
	/// </summary>
	[Fact]
	public void Job06_FirstPlayOpensHelpAndClosingItStartsStageOne()
	{
		Launch();
		Do("press StageMode", "wait 0.5", "press 3", "wait 0.5");
		Assert.Equal("StageSelect", Scene);
		Assert.Equal(1f, Find("HelpImage").transform.parent.localScale.x, 2);
		Do("press HelpNext", "press HelpNext", "press HelpNext");
		Assert.Equal("help4", Find<Image>("HelpImage").sprite.name);
		Assert.False(Active("HelpNext"));
		Assert.True(Active("HelpPrev"));
		Do("press HelpClose", "wait 0.2");
		Assert.Equal(("GameScene", 0), (Scene, Main.nowStageNum));
	}

	[Fact]
	public void Job07_StoryPlayBuildsTubesFromDataCollectsCoinsAndSteers()
	{
		StoryReady();
		PlayStage(0);
		Assert.Equal("STAGE 1", Shown("Stage"));
		// Tubes are named by their slot string, so the tube built from a data line can be found by
		// its pattern.
		Assert.Contains("000000s00000", Tubes());
		Assert.True(Until(() => Shown("Coins") == "3", 10));
		// Holding right must tilt PlayerRoll into 5–90 degrees. eulerAngles wrap to 0–360, so a
		// left roll would read near 360 and fail.
		Do("hold right 0.5");
		Assert.InRange(Find("PlayerRoll").transform.eulerAngles.z, 5f, 90f);
		Assert.True(Until(() => Active("Result"), 30));
		Assert.InRange(int.Parse(Shown("Score")), 3, 11);
	}

	/// <summary>
	/// A run of stage 0 with no input collects all 12 coins. The best, the clear flag and the play
	/// count (1 to 2) are saved. Both history endpoints receive stage id 1 for stage index 0, and
	/// an interstitial is loaded and shown before Next opens stage 1.
	/// </summary>
	[Fact]
	public void Job08_StoryResultSavesBestAndSendsHistory()
	{
		StoryReady();
		PlayStage(0);
		Assert.True(Until(() => Active("Result"), 30));
		Do("wait 0.1");
		Assert.Equal(("12", "S"), (Shown("Score"), Shown("Result/Grade")));
		Assert.Equal((12, 1, 2), (PlayerPrefs.GetInt("BESTSCORE0"), PlayerPrefs.GetInt("StageClearFlag0"), PlayerPrefs.GetInt("PlayCount1")));
		string id = Utility.GenerateId;
		Assert.Contains(Sent("history/insertCommonHistory"), s => s.StartsWith("type=1&generateId=" + id + "&data03=1&data04=0&data05=12&"));
		Assert.Contains(Sent("loadHistoryCommon/replaceLoadHistoryCommon"), s => s.StartsWith("generate_id=" + id + "&stage_id=1&score=12&"));
		Assert.Contains(Rec("java"), j => j.StartsWith("com.cross.android.ad.AdController.load(\"interstitial\""));
		Assert.Contains(Rec("java"), j => j.StartsWith("com.cross.android.ad.AdController.show(\"interstitial\""));
		Do("press Next", "wait 0.2");
		Assert.Equal(("GameScene", 1), (Scene, Main.nowStageNum));
	}

	/// <summary>
	/// Traced: sozai 100 − 50 for level 1 leaves 50. Oil costs 30 sozai and adds 30 oil, taking oil
	/// from 800 to 830. The Color1 press leaves sozai at 20. After the swipe to craft 1, the
	/// once-only flag makes Oil play a rewarded video instead, which adds 100 oil (830 → 930) free
	/// and clears the flag.
	/// </summary>
	[Fact]
	public void Job09_HangarUpgradesBuysOilSwipesAndGoesToPlanetSelect()
	{
		PlayerPrefs.SetInt("PlayerColors0/2", 1);
		Launch();
		Do("press ArcadeMode", "wait 0.5", "press LevelUp0");
		Assert.Equal((50, 1, "0100"), (Main.sozaiValue, PlayerPrefs.GetInt("PlayerStatus0Info0"), Shown("Cost0")));
		Do("press Oil");
		Assert.Equal((20, 830, "Oil : 830"), (Main.sozaiValue, Main.oilValue, Shown("Oil")));
		Do("press Color1");
		Assert.Equal((20, "Color 1"), (Main.sozaiValue, Shown("ColorName")));
		// The 1.2 s wait lets the swipe take effect before the craft index and its cost labels are
		// read.
		Do("swipe left", "wait 1.2");
		Assert.Equal(1, Main.nowSelectMathinNum);
		Assert.Equal(("5UP", "0050", true), (Shown("StatusUp0"), Shown("Cost0"), Active("ColorPrice2")));
		Main.onceOnlyRecoverOilFlag = true;
		Do("press Oil");
		Assert.Contains(Rec("ad"), a => a.Contains("rewardedVideo"));
		Assert.Equal((20, 930, false), (Main.sozaiValue, Main.oilValue, Main.onceOnlyRecoverOilFlag));
		Do("press PlanetSelect", "wait 0.2");
		Assert.Equal("PlanetSelect", Scene);
	}

	[Fact]
	public void Job10_ArcadePlayDrainsOilFiresFightsAndMeetsTheBoss()
	{
		// Level 3 on the first status gives attack 160, as in StatusLevelsSetTheCraftsFigures.
		// After 10 s of play, oil must have drained to 770–790 and the oil bar must sit between
		// 95% and 99%.
		PlayerPrefs.SetInt("PlayerStatus0Info0", 3);
		Launch();
		PlayArcade();
		Assert.Equal(("GameScene", 160), (Scene, Game.playerManager.AttackPoint));
		Do("wait 10");
		Assert.InRange(Main.oilValue, 770, 790);
		Assert.InRange(Find<Slider>("Oil").value, 0.95f, 0.99f);
		Assert.Contains(EngineHost.Objects, g => g.name == "PlayerShot(Clone)");
		string[] kills = Shown("Kills").Split('/');
		// Both numbers in the Kills text must be above zero after 10 s.
		Assert.True(int.Parse(kills[0]) > 0 && int.Parse(kills[1]) > 0);
		Assert.InRange(Find<Slider>("Progress").value, 0.05f, 1f);
		Assert.StartsWith("Area ", Shown("AreaMessage"));
		Assert.True(Until(() => Active("Boss1"), 60));
		Assert.Equal("GUARDIAN 1", Shown("BossName"));
	}

	[Fact]
	public void Job11_ArcadeResultSavesPlanetAndRewardsSozai()
	{
		Launch();
		PlayArcade();
		// Opening settings, turning invincibility on and closing them again lets the run reach its
		// result without dying.
		Do("press Setting", "press Muteki", "press Setting");
		Assert.True(Until(() => Active("Result"), 120));
		Do("wait 0.1");
		int phase = int.Parse(Shown("Score")), sozai = int.Parse(Shown("ArcadeResult/Sozai"));
		// The reward is the phase score times the grade's rate, which runs from 1 for D to 1.2 for
		// S. For example, phase 50 with grade B gives round(55.0) = 55, so sozai becomes the
		// starting 100 + 55.
		double rate = new[] { 1, 1.05, 1.1, 1.15, 1.2 }["DCBAS".IndexOf(Shown("Result/Grade"))];
		Assert.Equal((int)Math.Round(phase * rate), sozai);
		Assert.Equal(100 + sozai, Main.sozaiValue);
		Assert.Equal((phase, 3, 1), (PlayerPrefs.GetInt("planetBest0"), PlayerPrefs.GetInt("planetProgress0"), PlayerPrefs.GetInt("planetClear0")));
		Assert.Equal(Main.oilValue.ToString(), Shown("ArcadeResult/Oil"));
		Assert.Contains(Sent("history/insertCommonHistory"), s => s.StartsWith("type=5&generateId=" + Utility.GenerateId + "&data03=1&data04=0&data05=" + phase + "&"));
		// After an arcade result, the hangar must offer the free oil button in place of the priced
		// one.
		Do("press Hangar", "wait 0.2");
		Assert.True(Active("OilFree"));
		Assert.False(Active("OilPrice"));
	}

	[Fact]
	public void Job12_SettingsSwitchSoundColourInvincibilityAndGoBackToTitle()
	{
		StoryReady();
		PlayStage(0);
		// One Sound press mutes (pref 1, icon soundOff), "2" picks colour 2 and Muteki turns
		// invincibility on.
		Do("press Setting", "press Sound", "press 2", "press Muteki");
		Assert.Equal((1, "soundOff", 2), (PlayerPrefs.GetInt("Sound"), Find<Image>("SoundIcon").sprite.name, PlayerPrefs.GetInt("PlayerColor")));
		Assert.Equal((true, "無敵ON"), (Game.debugManager.muteki, Shown("MutekiText")));
		// Closing the panel while muted must add no sound record. Three more Sound presses, an odd
		// count, leave sound on again with the SoundManager source playing.
		int sounds = Rec("sound").Count;
		Do("press Setting");
		Assert.Equal(sounds, Rec("sound").Count);
		Do("press Setting", "press Sound", "press Sound", "press Sound");
		Assert.True(Find<AudioSource>("SoundManager").isPlaying);
		Do("press Title", "wait 0.2");
		Assert.Equal("Title", Scene);
	}

	[Fact]
	public void Job13_RankingServiceUpdatesScoreTotalAndNameAndLoadsThemBack()
	{
		Launch();
		string id = Utility.GenerateId;
		// Each update is sent without callbacks. After one wait all three rankings are loaded, and
		// they must hold this id with the new score and name, the total and the int01 value.
		RankingService.UpdateScore(4321, null, null, null);
		RankingService.UpdateTotal(77, null, null, null);
		RankingService.UpdateName("Ace", null, null, null);
		RankingService.InsertRanking(null, null, null, null, 55, null, null, null, null, null);
		Do("wait 0.1");
		Ranking high = null, total = null, int01 = null;
		RankingService.LoadRankingScore(r => high = r);
		RankingService.LoadRankingTotal(r => total = r);
		RankingService.LoadRankingInt01(r => int01 = r);
		Do("wait 0.1");
		Assert.Contains(high.list, s => s.generateId == id && s.score == 4321 && s.userName == "Ace");
		Assert.Contains(total.list, s => s.generateId == id && s.count == 77);
		Assert.Contains(int01.list, s => s.generateId == id && s.int01 == 55);
	}

	[Fact]
	public void Job14_AdTableIsLoadedKeptOnTheDeviceAndUsedOffline()
	{
		// A connected launch loads the eight-row ad table and keeps it as text in prefs under
		// OldAdTableKey.
		Launch();
		Assert.True(AdManager.IsConnect);
		Assert.Equal(8, AdManager.AdTable.list.Length);
		Assert.StartsWith("1,1,100,0,0,0,0,,,,,,2,1,100,", PlayerPrefs.GetString(AdManager.OldAdTableKey));
		AdController ad = new GameObject("ad").AddComponent<AdController>();
		Scenes.Set(ad, "id", "ad");
		Scenes.Set(ad, "setting", AdSetting.BannerMediation);
		var steps = new List<string>();
		// Each callback is recorded as a string, so one assert can check both the order of the
		// steps and the flag each step received.
		ad.Play(true, true, r => steps.Add("judge " + r), r => steps.Add("load " + r), r => steps.Add("show " + r), r => steps.Add("close " + r), r => steps.Add("end " + r));
		AdManager.CloseAll();
		Assert.Equal(new[] { "judge True", "load True", "show True", "close True", "end True" }, steps);
		// First a broken adTable entry, then an unreachable server, must each leave IsConnect
		// false. The offline launch still has a table, where row 3 has state01 50 and Judge draws
		// index 1.
		ServerData("adTable", "\"broken\"");
		Relaunch();
		Launch();
		Assert.False(AdManager.IsConnect);
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", "http://127.0.0.1:1");
		Relaunch();
		Launch();
		Assert.False(AdManager.IsConnect);
		Assert.Equal(50, AdManager.AdTable.list.Single(s => s.id == 3).state01);
		int drawn = -1;
		AdManager.Judge(AdSetting.BannerMediation, (i, s) => drawn = i);
		Assert.Equal(1, drawn);
	}

	[Fact]
	public void Job15_ScreenshotOfANewBestIsSavedAndShared()
	{
		// The main entry supplies the link that the share text must contain.
		ServerData("main", "[{\"int02\":0,\"string01\":\"https://store.example/share\"}]");
		StoryReady();
		PlayStage(0);
		Assert.True(Until(() => Active("ScreenShot"), 30));
		// The first press saves a screenshot inside the device folder and shares it with that
		// link; the share record ends in "(exists)". The label then reads SHARE, and a second
		// press shares again without a new screenshot, giving counts 1 and 2.
		Do("press ScreenShot", "wait 0.2");
		string file = Rec("screenshot").Single();
		Assert.True(File.Exists(file));
		Assert.StartsWith(Device, Path.GetFullPath(file));
		Assert.Matches("Let's play together!.*https://store.example/share.*\\(exists\\)$", Rec("share").Single());
		Assert.Equal("SHARE", Shown("ShareLabel"));
		Do("press ScreenShot");
		Assert.Equal((1, 2), (Rec("screenshot").Count, Rec("share").Count));
	}

	[Fact]
	public void Job16_ServerDialogIsShownWhenItsConditionHoldsAndItsButtonActs()
	{
		// A dialog whose condition this launch meets opens at the title with its English texts.
		// Its left button, of type 1, opens leftString as a URL and closes the dialog.
		ServerData("dialogs", "[{\"dialogId\":1,\"ifType\":1,\"ifValue\":2,\"titleEn\":\"Update\",\"messageEn\":\"New version\",\"leftTextEn\":\"Store\",\"centerTextEn\":\"Later\",\"leftType\":1,\"leftString\":\"https://store.example/game\"}]");
		Launch();
		Assert.True(Active("DialogRoot"));
		Assert.Equal(("Update", "New version", "Store"), (Shown("DialogTitle"), Shown("DialogMessage"), Shown("DialogLeftText")));
		Do("press DialogLeft");
		Assert.Contains("https://store.example/game", Rec("url"));
		Assert.False(Active("DialogRoot"));
	}

	[Fact]
	public void Job17_GooglePlayGamesSignsInReportsAScoreAndSignsOut()
	{
		Launch();
		// A score set before sign-in is not reported: the gpg record holds one report, made after
		// SignIn. The log reads login False once before sign-in and True twice after it.
		GooglePlayGamesManager.GooglePlayScoreSet(120, "board1");
		bool called = false;
		GooglePlayGamesManager.SignIn(() => called = true);
		Assert.True(called && GooglePlayGamesManager.googlePlaySignIn);
		GooglePlayGamesManager.GooglePlayScoreSet(120, "board1");
		GooglePlayGamesManager.SignOut();
		Assert.False(GooglePlayGamesManager.googlePlaySignIn);
		Assert.Equal(new[] { "login: False", "login: True", "login: True" }, Rec("log").Where(l => l.StartsWith("login")));
		Assert.Equal(new[] { "activate", "sign in", "report score 120 to board1", "sign out" }, Rec("gpg"));
	}

	[Fact]
	public void Job18_AnalyticsPageViewsAndButtonEventsReachTheJavaSide()
	{
		// Going from the title to stage select must send, through the Java analytics calls, the
		// title's screen view, the Title_Play click event and the stage select's screen view.
		Launch();
		Do("press StageMode", "wait 0.2");
		const string java = ".analytics.AnalyticsManager.";
		Assert.Contains(Rec("java"), j => j.EndsWith(java + "sendScreenView(\"UA-00000000-1\", \"Title\")"));
		Assert.Contains(Rec("java"), j => j.EndsWith(java + "sendEvent(\"UA-00000000-1\", \"Title\", \"Click\", \"Title_Play\")"));
		Assert.Contains(Rec("java"), j => j.EndsWith(java + "sendScreenView(\"UA-00000000-1\", \"StageSelect\")"));
	}

	[Fact]
	public void Job19_ThemeIsSavedAndRegisteredHandlersAreToldOnce()
	{
		int calls = 0;
		Theme told = Theme.Blue;
		Action<Theme> handler = t => { calls++; told = t; };
		// Registering the same handler twice must still call it only once per change.
		Global.RegisterTheme(handler);
		Global.RegisterTheme(handler);
		Global.Theme = Theme.Red;
		Assert.Equal((1, Theme.Red), (calls, told));
		// Relaunch clears the registered handlers, but the saved theme must be read back as Red.
		Relaunch();
		Assert.Equal(Theme.Red, Global.Theme);
	}

	[Fact]
	public void Job20_GoalRunsInputsAreLoggedAndTheShadowReplaysTheSceneRecord()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German culture writes decimals with a comma. The dots in the log pattern below therefore
		// check that inputs are written the same under any culture.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		StoryReady();
		PlayStage(0);
		Do("wait 4", "hold right 0.3", "wait 4.4");
		// The shadow must still be level 8.7 s into the stage and must start turning within the
		// next second.
		Assert.Equal(0f, Find("ShadowRoll").transform.eulerAngles.z);
		Assert.True(Until(() => Find("ShadowRoll").transform.eulerAngles.z > 5, 1));
		Assert.True(Until(() => Active("Result"), 30));
		Assert.Contains(Rec("log"), l => Regex.IsMatch(l, @"^r,\d+\.\d\d/er,\d+\.\d\d/g,\d+\.\d\d$"));
		// Restores the culture that the other tests run under.
		CultureInfo.CurrentCulture = culture;
	}

	[Fact]
	public void Job21_SceneHelpersAnimateTheTitle()
	{
		Launch();
		Transform menu = Find("MenuPanel").transform, logo = Find("Logo").transform;
		// Two Menu presses leave the panel at full scale once the animation ends, and a third
		// shrinks it to 0.
		Do("press Menu", "press Menu", "wait 0.5");
		Assert.Equal(1f, menu.localScale.x, 3);
		Do("press Menu", "wait 0.5");
		Assert.Equal(0f, menu.localScale.x, 3);
		float y = logo.eulerAngles.y;
		Do("wait 1");
		// The logo must turn about 20 degrees in one second.
		Assert.InRange(logo.eulerAngles.y - y, 19f, 21f);
		Assert.NotEqual(0f, Find("Planet").transform.eulerAngles.z);
		Filter.On();
		Assert.True(Active("FilterRoot"));
		Filter.Off();
		Assert.False(Active("FilterRoot"));
	}
}
