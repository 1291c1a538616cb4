// The rules the play jobs rest on: stage building, tube slots, gimmicks, tutorial, result, arcade, hangar,
// grades, replay and the scene helpers.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Cross.Android;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Checks single game rules one piece at a time. Many tests open the game scene directly through
/// Story or OpenGame and overwrite the stage data before its first frame. Others build bare
/// objects, set private fields by reflection, and then step frames or call one method. Results are
/// read from tube names, texts, prefs and fields. The theories pair each input with the output
/// expected at and around each threshold.
/// </summary>
public class PlayRuleTests : GameTest
{
	/// <summary>
	/// Marks the tutorial done, launches, and opens the stage directly. The data lines must replace
	/// the stage's entry before the 0.1 s wait, because during that wait the scene builds its tubes
	/// from it.
	/// </summary>
	static void Story(int stage, params string[] lines)
	{
		PlayerPrefs.SetInt("TutorialFlag", 1);
		Launch();
		OpenGame(0, stage);
		if (lines.Length > 0) StageLines()[stage] = lines;
		Do("wait 0.1");
	}

	[Fact]
	public void StoryTubesRepeatEachDataLineThenOneGoalThenPlainTubes()
	{
		// The leading count sets the repeats: "02" gives the pattern twice, while "00" and "01"
		// each give one tube. After the last line comes one goal tube with g in its twelfth slot,
		// then plain 11-slot tubes.
		Story(4, "02 000000000001", "00 000000000002", "01 000000000003");
		Assert.Equal(new[] { "000000000001", "000000000001", "000000000002", "000000000003", "00000000000g", "00000000000" }, Tubes().Take(6));
	}

	[Fact]
	public void PatternRotationTurnsElevenAndTwelveSlotEntriesRound()
	{
		Story(4);
		// The private method rotates at random, so it is called by reflection 300 times. Each
		// result must keep its count prefix, its length of 11 or 12 slots and exactly one s.
		MethodInfo rotate = typeof(StageManager).GetMethod("RandomRotateStageData", Any);
		for (int i = 0; i < 300; i++)
		{
			string[] data = (string[])rotate.Invoke(Game.stageManager, new object[] { new[] { "02 s0000000000", "01 s00000000000" } });
			Assert.Matches("^02 (?=.{11}$)0*s0*$", data[0]);
			Assert.Matches("^01 (?=.{12}$)0*s0*$", data[1]);
		}
	}

	[Fact]
	public void ProgressBarMeasuresAPlanetByItsOwnFirstArea()
	{
		Launch();
		EngineHost.LoadScene(4);
		StageProgressPointer pointer = Find<StageProgressPointer>("StageProgressPointer");
		// Planet 0's area data is replaced by planet 1's. Writing the pointer for planet 0 and
		// then for planet 1 must then give the same length and area marks, so each planet's bar
		// comes from its own data.
		pointer.stageData.ArcadeStageData[0] = pointer.stageData.ArcadeStageData[1];
		pointer.Write(false);
		int length = pointer.arcadeStageMode.stageMaxLength;
		float[] marks = pointer.kugiriV;
		Main.arcadeStageNum = 1;
		pointer.Write(false);
		Assert.Equal(length, pointer.arcadeStageMode.stageMaxLength);
		Assert.Equal(marks, pointer.kugiriV);
	}

	[Fact]
	public void ArcadeAreasAreMarkedThenTheBossWaitsAndTheGoalFollowsItsDefeat()
	{
		Launch();
		OpenGame(1, 0);
		string[][] d = StageLines();
		// Entries 20–22 are replaced with short known lines, so the first eight tube names,
		// suffixes included, can be listed exactly.
		d[20] = new[] { "02 000000000000" };
		d[21] = new[] { "01 000000s00000" };
		d[22] = new[] { "01 000000000000" };
		Do("wait 0.1");
		Assert.Equal(new[] { "000000000000f", "000000000000f", "00000000000e", "000000s00000ff", "00000000000e", "000000000000ff", "00000000000", "00000000000" }, Tubes().Take(8));
		Assert.Equal(1, Game.stageManager.activeBugCount);
		Assert.True(Find<Image>("Warning").enabled);
		Game.debugManager.muteki = true;
		// Invincibility keeps the craft alive, and the boss's actions are set to 2 only. The boss
		// must stay hidden at 4.7 s, appear by 5.1 s and fire a laser worth 200, and its defeat
		// must bring the goal tube.
		Scenes.Set(Find<BossManager>("Boss1"), "actionTypes", new[] { 2 });
		Do("wait 4.7");
		Assert.False(Active("Boss1"));
		Do("wait 0.4");
		Assert.True(Active("Boss1"));
		Assert.True(Until(() => Find<Bullet>("BossLaser(Clone)") != null, 3));
		Assert.Equal(200, Find<Bullet>("BossLaser(Clone)").point);
		Find<BossManager>("Boss1").Damage(100000);
		Assert.True(Until(() => Tubes().Contains("00000000000g"), 5));
	}

	[Theory]
	[InlineData('0', "Floor", "")]
	[InlineData('1', "Hole", "")]
	[InlineData('2', "Floor OutGround", "")]
	[InlineData('3', "Floor Boost", "")]
	[InlineData('4', "Floor Slow", "")]
	[InlineData('6', "Floor RiseWall", "")]
	[InlineData('7', "Floor Narrow", "Warning")]
	[InlineData('8', "Floor UpperMist", "Warning")]
	[InlineData('9', "Mirage", "")]
	[InlineData('s', "Floor Coin", "")]
	[InlineData('t', "Floor Tail", "")]
	[InlineData('w', "Floor Bug", "")]
	[InlineData('g', "Floor", "Goal")]
	[InlineData('e', "Floor", "AreaPoint")]
	public void TubeSlotCharacterShowsItsGimmick(char c, string gimmicks, string centre)
	{
		// Each slot character must switch on the listed gimmicks by name on the tube's first
		// child, and the listed centre object, if any, among children 12–14.
		Story(4);
		GameObject tube = ObjectPool.instance.GetGameObject(Game.stageManager.tubePrefab.gameObject, new Vector3(0, 0, 2000), Quaternion.identity);
		Scenes.Set(tube.GetComponent<Tube>(), "tailParticleParcent", 0);
		// The pooled tube at z 2000 is renamed before the next frame, so it builds from the single
		// character in slot 0.
		tube.name = c + "00000000000";
		Commands.Step();
		Assert.Equal(gimmicks, string.Join(" ", tube.transform.GetChild(0).GetComponent<TubeChildren>().gimics.Where(g => g.activeSelf).Select(g => g.name)));
		Assert.Equal(centre, string.Join(" ", Enumerable.Range(12, 3).Select(i => tube.transform.GetChild(i).gameObject).Where(g => g.activeSelf).Select(g => g.name)));
	}

	[Theory]
	[InlineData('1', false, "failed")]
	[InlineData('2', false, "failed")]
	[InlineData('2', true, "alive")]
	[InlineData('3', false, "speed 30")]
	[InlineData('4', false, "speed 10")]
	[InlineData('7', false, "narrow")]
	[InlineData('8', false, "mist")]
	[InlineData('s', false, "coin")]
	public void CraftMeetingAGimmickInItsSlot(char c, bool muteki, string effect)
	{
		// The stage is four plain tubes, then one with the character in its centre slot, then
		// plain tubes. Each case waits up to 10 s for its effect, and '2' is fatal unless
		// invincibility is on.
		Story(4, "04 000000000000", "01 000000" + c + "00000", "30 000000000000");
		Game.debugManager.muteki = muteki;
		PlayerManager p = Game.playerManager;
		// The speed cases fall to the last arm, which parses the number after "speed ": "speed
		// 30".Substring(6) is "30".
		Func<bool> seen = effect switch
		{
			"failed" => () => Active("Result") && Find<Image>("ResultType").sprite.name == "failed",
			"alive" => () => p.transform.position.z > 60 && !p.dead,
			"narrow" => () => Game.stageManager.aheadValue == 80,
			"mist" => () => Find<Image>("UpperMist").color.Equals(new Color(1, 1, 1, 1)),
			"coin" => () => Shown("Coins") == "1",
			_ => () => Get<float>(p, "speed") == float.Parse(effect.Substring(6)),
		};
		Assert.True(Until(seen, 10));
	}

	[Fact]
	public void FirstStoryPlayShowsTheTutorialStepsInTurn()
	{
		// Without the tutorial flag the stage starts as the tutorial. The flag is saved at once
		// and every tube is plain. Step 1 ignores left input, clears only on right input, and step
		// 2 follows.
		Launch();
		OpenGame(0, 0);
		Do("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialFlag"));
		Assert.All(Tubes(), n => Assert.Equal("000000000000", n));
		Assert.True(Until(() => Active("TutorialStep1"), 15));
		Do("hold left 5");
		Assert.True(Active("TutorialStep1"));
		Do("hold right 5");
		Assert.False(Active("TutorialStep1"));
		Assert.True(Until(() => Active("TutorialStep2"), 20));
	}

	[Theory]
	[InlineData(19, true, "Retry", "GameScene", "0&data05=1")]
	[InlineData(0, false, "StageSelect", "StageSelect", "1&data05=0")]
	public void ResultAfterTheLastStageOrAFailureOffersRetryAndSendsTheChoice(int stage, bool clear, string button, string scene, string sent)
	{
		// The clear of the last stage (index 19) and a failure both show the fail buttons. The
		// chosen button goes out as type 3 history, with data03 = index + 1 and data04 as given.
		Story(stage);
		if (clear) Game.GoalEffectStart();
		else Game.GameOver();
		Do("wait 1");
		Assert.Equal((false, true), (Active("ClearButtons"), Active("FailButtons")));
		Do("press " + button, "wait 0.2");
		Assert.Equal(scene, Scene);
		Assert.Contains(Sent("history/insertCommonHistory"), s => s.StartsWith("type=3&generateId=" + Utility.GenerateId + "&data03=" + (stage + 1) + "&data04=" + sent + "&"));
	}

	[Fact]
	public void ScreenshotWhoseFolderCannotBeMadeLeavesTheButtonToShare()
	{
		Story(4);
		Game.layoutManager.ResultLayoutWrite(5, 5, true, true);
		Do("wait 0.1");
		string folder = UserData.ExternalStorageDirectory + Get<string>(Find<ScreenShotButton>("ScreenShot"), "folderPath");
		// A file at the screenshot folder's path stops the folder from being made. Two presses
		// must then save nothing but still share once.
		Directory.CreateDirectory(Path.GetDirectoryName(folder));
		File.WriteAllText(folder, "a file where the folder should be");
		Do("press ScreenShot", "wait 0.2", "press ScreenShot");
		Assert.Empty(Rec("screenshot"));
		Assert.Single(Rec("share"));
	}

	[Fact]
	public void RunningOutOfOilEndsTheArcadeRun()
	{
		// Shokai skips the first-launch grant, so the run has only 5 oil. Within 15 s it must end
		// as failed, with oil at 0 and OutOfOil shown.
		PlayerPrefs.SetInt("Shokai", 1);
		PlayerPrefs.SetInt("Oil", 5);
		Launch();
		OpenGame(1, 0);
		Assert.True(Until(() => Active("Result"), 15));
		Assert.Equal((0, true, "failed"), (Main.oilValue, Active("OutOfOil"), Find<Image>("ResultType").sprite.name));
	}

	[Theory]
	[InlineData(0, 160, 240, 160, 10f)]
	[InlineData(1, 130, 210, 220, 11.5f)]
	public void StatusLevelsSetTheCraftsFigures(int craft, int attack, int support, int hp, float rotate)
	{
		// Every status but the last is at level 3. Crafts 0 and 1 turn the same levels into
		// different figures, so StatusSet must read the selected craft from the bare MainManager
		// made here.
		new GameObject("main").AddComponent<MainManager>().nowSelectMathinNum = craft;
		PlayerManager p = new GameObject("craft").AddComponent<PlayerManager>();
		p.bulletInfo = new[] { new BulletInfo(), new BulletInfo() };
		new PlayerStatus { statusLevels = new[] { 3, 3, 3, 3, 3, 3, 0 } }.StatusSet(p);
		Assert.Equal((attack, support, hp, rotate), (p.AttackPoint, p.subWeaponAttackPoint, p.HP, p.rotateScale));
		// The bullet intervals are floats, so they are compared with the Near comparer's 1e-4
		// tolerance.
		Assert.Equal((0.45f, 3.1f), (p.bulletInfo[0].bulletInterval, p.bulletInfo[1].bulletInterval), new Near());
	}

	class Near : System.Collections.Generic.IEqualityComparer<(float, float)>
	{
		public bool Equals((float, float) a, (float, float) b) => Math.Abs(a.Item1 - b.Item1) < 1e-4 && Math.Abs(a.Item2 - b.Item2) < 1e-4;
		/// <summary>
		/// Every pair hashes to 0, so every comparison falls through to the tolerant Equals.
		/// </summary>
		public int GetHashCode((float, float) a) => 0;
	}

	[Fact]
	public void TenKillsFillTheBurstWhichRefillsOilAndGuardsForFourSeconds()
	{
		Launch();
		OpenGame(1, 0);
		Do("wait 0.1");
		LayoutManager layout = Game.layoutManager;
		// Nine kills and a zero-count call do not fill the burst; the tenth kill does. Pressing it
		// takes oil from 790 to 800 and sets invincibility. After a second start at 2 s, both the
		// button and the guard are gone 4.2 s later.
		for (int i = 0; i < 9; i++) layout.DestroyEnemyCountWrite(1);
		layout.DestroyEnemyCountWrite(0);
		Assert.False(Active("Barst"));
		layout.DestroyEnemyCountWrite(1);
		Assert.True(Active("Barst"));
		Assert.StartsWith("10/", Shown("Kills"));
		Main.oilValue = 790;
		Do("press Barst");
		Assert.Equal((800, true), (Main.oilValue, Game.debugManager.muteki));
		Do("wait 2");
		Game.PlayerBarstStart();
		Do("wait 4.2");
		Assert.Equal((false, false), (Active("Barst"), Game.debugManager.muteki));
	}

	[Theory]
	[InlineData(10, 6, 0.30f, 1, "B", 110)]
	[InlineData(9, 9, 0.50f, 0, "C", 105)]
	[InlineData(20, 0, 0.05f, 0, "D", 100)]
	[InlineData(10, 10, 0.12f, 0, "B", 110)]
	[InlineData(10, 8, 0.20f, 0, "B", 110)]
	public void ArcadeClearPointWeighsKillsDistanceAndHits(int bugs, int kills, float travelled, int hits, string grade, int sozai)
	{
		// With Shokai set, sozai starts at 0, so the expected sozai is 100 times the grade's rate:
		// B gives 110, C gives 105 and D gives 100.
		PlayerPrefs.SetInt("Shokai", 1);
		Launch();
		OpenGame(1, 0);
		Do("wait 0.1");
		PlayerManager p = Game.playerManager;
		Game.stageManager.activeBugCount = bugs;
		Game.layoutManager.destroyCount = kills;
		p.damegedCount = hits;
		// Puts the start travelled × stageMaxLength behind the craft, so 0.30 means 30% of the
		// stage has been covered.
		p.startZPosi = p.transform.position.z - travelled * Game.stageManager.arcadeStageMode.stageMaxLength;
		Game.layoutManager.ResultLayoutWrite(100, 100, true, false);
		Assert.Equal((grade, sozai), (Shown("Result/Grade"), Main.sozaiValue));
	}

	[Theory]
	[InlineData("LevelUp0", 50, 0, 50, "PlayerStatus0Info0", 0)]
	[InlineData("LevelUp0", 51, 0, 1, "PlayerStatus0Info0", 1)]
	[InlineData("LevelUp0", 999, 7, 999, "PlayerStatus0Info0", 7)]
	[InlineData("Color1", 50, 0, 50, "PlayerColors0/1", 0)]
	[InlineData("Color1", 51, 0, 1, "PlayerColors0/1", 1)]
	[InlineData("Oil", 29, 0, 29, "Oil", 0)]
	[InlineData("Oil", 30, 0, 0, "Oil", 30)]
	public void HangarChargesItsPricesAndRefusesWhatTheSozaiCannotPay(string button, int sozai, int level, int left, string key, int saved)
	{
		// The prefs hold only the given sozai and level. A level-up or colour needs more sozai
		// than its 50: 50 is refused and 51 leaves 1. At level 7 nothing is charged. Oil costs 30,
		// and 30 is enough to buy 30 oil from 0. Pause saves the prefs before they are read.
		PlayerPrefs.SetInt("Shokai", 1);
		PlayerPrefs.SetInt("Sozai", sozai);
		PlayerPrefs.SetInt("PlayerStatus0Info0", level);
		Launch();
		Do("press ArcadeMode", "wait 0.2", "press " + button, "pause");
		Assert.Equal((left, saved), (Main.sozaiValue, PlayerPrefs.GetInt(key)));
	}

	[Theory]
	[InlineData(20, 100, "D")]
	[InlineData(21, 100, "C")]
	[InlineData(41, 100, "B")]
	[InlineData(61, 100, "A")]
	[InlineData(81, 100, "S")]
	[InlineData(100, 100, "S")]
	[InlineData(101, 100, "-")]
	public void StoryGradeIsTheShareOfTheStagesCoins(int coins, int max, string grade)
	{
		// Grade by the share of the coins: 20 of 100 is D, 21 is C, 41 is B, 61 is A, and 81 or
		// 100 is S. 101, above the max, leaves the text as given.
		Text text = new GameObject("grade").AddComponent<Text>();
		text.text = "-";
		Assert.Equal(grade, new GameObject("main").AddComponent<MainManager>().StageModeClearRateReturn(text, coins, max).text);
	}

	[Theory]
	[InlineData(35, "D", 1f)]
	[InlineData(36, "C", 1.05f)]
	[InlineData(70, "B", 1.1f)]
	[InlineData(93, "A", 1.15f)]
	[InlineData(94, "S", 1.2f)]
	[InlineData(101, "-", 9f)]
	public void ArcadeGradeSetsTheSozaiRate(int point, string grade, float rate)
	{
		// 35 gives D at rate 1, 36 gives C at 1.05, 70 gives B at 1.1, 93 gives A at 1.15 and 94
		// gives S at 1.2. 101 leaves both the text and the preset rate of 9 untouched.
		Text text = new GameObject("grade").AddComponent<Text>();
		text.text = "-";
		float got = 9f;
		new GameObject("main").AddComponent<MainManager>().ArcadeModeClearRateReturn(text, point, ref got);
		Assert.Equal((grade, rate), (text.text, got));
	}

	[Theory]
	[InlineData(-5, 0)]
	[InlineData(199, 0)]
	[InlineData(200, 3)]
	[InlineData(86400, 865)]
	[InlineData(90000, 865)]
	public void TimeAwayGivesAnOilPerHundredSecondsFromTwoHundredUpToADay(int seconds, int oil)
	{
		// Expected oil fits seconds / 100 + 1 from 200 s on: 200 gives 3 and 86400 gives 865.
		// Anything under 200, negatives included, gives none, and 90000 gives no more than the
		// day's 865.
		MainManager main = new GameObject("main").AddComponent<MainManager>();
		typeof(MainManager).GetMethod("TimeToOilPlus", Any).Invoke(main, new object[] { seconds });
		Assert.Equal(oil, main.oilValue);
	}

	[Theory]
	[InlineData("r,3.5/er,4.0", 60f, 90f)]
	[InlineData("r,3.5/l,3.6/er,4.0/el,4.5", -15f, 15f)]
	[InlineData("r,3.5/g,4.0", 60f, 90f)]
	public void ShadowSteersByTheRecordedInputs(string record, float min, float max)
	{
		PlayerPrefs.SetInt("TutorialFlag", 1);
		Launch();
		OpenGame(0, 4);
		// The shadow craft replays this record, and after 6 s its tubeHeadLerpZ shows the turn. A
		// right turn ended by er lands at 60–90. A right then a left, both ended, stays near 0.
		// Ending with g in place of er gives the same right turn.
		Find<PlayerRecordManager>("PlayerRecordManager").shadowData = record;
		Do("wait 6");
		Assert.InRange(Get<float>(Find<PlayerManager>("ShadowCraft"), "tubeHeadLerpZ"), min, max);
	}

	[Fact]
	public void PooledEffectHandsItselfBackAfterItsTimeAndIsReused()
	{
		GameObject prefab = EngineHost.MakePrefab(new GameObject("fx"));
		Scenes.Set(prefab.AddComponent<DestroyObjecter>(), "destroyTime", 1f);
		// A second request while the first object is active must give a new object. Once
		// destroyTime of 1 s passes, the first object goes inactive (still active at 0.9 s,
		// inactive at 1.1 s) and the next request reuses it.
		GameObject a = ObjectPool.instance.GetGameObject(prefab, Vector3.zero, Quaternion.identity);
		Assert.NotSame(a, ObjectPool.instance.GetGameObject(prefab, Vector3.zero, Quaternion.identity));
		Do("wait 0.9");
		Assert.True(a.activeSelf);
		Do("wait 0.2");
		Assert.False(a.activeSelf);
		Assert.Same(a, ObjectPool.instance.GetGameObject(prefab, Vector3.zero, Quaternion.identity));
		Assert.True(a.activeSelf);
	}

	[Fact]
	public void ColliderStaysOffForItsTimeAfterEachEnable()
	{
		GameObject laser = new GameObject("laser");
		BoxCollider box = laser.AddComponent<BoxCollider>();
		// The fields are set while the object is inactive, so the first enable already uses them.
		// Each enable must turn the collider off for the whole of time.
		laser.SetActive(false);
		ColliderActive delay = laser.AddComponent<ColliderActive>();
		Scenes.Set(delay, "collider", box);
		Scenes.Set(delay, "time", 1f);
		laser.SetActive(true);
		Assert.False(box.enabled);
		Do("wait 1.1");
		Assert.True(box.enabled);
		laser.SetActive(false);
		laser.SetActive(true);
		Assert.False(box.enabled);
	}

	[Theory]
	[InlineData("3 8 20", 1)]
	[InlineData("30 6 12", 1)]
	[InlineData("-10 4.9", -1)]
	[InlineData("1200", -1)]
	public void NearestEnemyIsTheClosestAtLeastFiveAhead(string zs, int nearest)
	{
		// Enemies sit at the given z, with the search centred at the origin. Only enemies at least
		// 5 ahead count, so 8 wins over 3, while 4.9 and -10 give none, and 1200 also gives none.
		// Parsing is invariant, so 4.9 reads the same under any culture.
		EnemyDictionary dict = new GameObject("dict").AddComponent<EnemyDictionary>();
		EnemyManager[] enemies = zs.Split(' ').Select(z =>
		{
			GameObject g = new GameObject("enemy");
			g.SetActive(false);
			g.transform.position = new Vector3(0, 0, float.Parse(z, CultureInfo.InvariantCulture));
			EnemyManager e = g.AddComponent<EnemyManager>();
			dict.EnemyEntry(e);
			return e;
		}).ToArray();
		Assert.Equal(nearest, Array.IndexOf(enemies, dict.MostNearEnemyGet(new GameObject("centre").transform)));
	}

	[Theory]
	[InlineData(0.8f, 0.2f, 2, 1f)]
	[InlineData(0.2f, 0.8f, 2, -1f)]
	[InlineData(0.5f, 0.3f, 2, 0f)]
	[InlineData(0.8f, 0.2f, 40, 0f)]
	public void SwipeCountsOnlyWhenLongAndQuickEnough(float from, float to, int frames, float reported)
	{
		float got = 0;
		new GameObject("swipe").AddComponent<FripGetter>().FripAction = d => got = d;
		// Positions are fractions of the screen width. Right to left over 2 frames reports 1 and
		// left to right reports -1. A 0.2-wide move is too short and a 40-frame move too slow, and
		// both report 0.
		EngineHost.SetMouse(new Vector3(from * Screen.width, 500, 0), true);
		for (int i = 0; i < frames; i++) Commands.Step();
		EngineHost.SetMouse(new Vector3(to * Screen.width, 500, 0), false);
		Commands.Step();
		Assert.Equal(reported, got);
	}

	[Fact]
	public void TransformAnimationStopsAfterItsTimeUnlessItHasNone()
	{
		// The timed animation stops itself after its 0.5 s, and the default one never does. Once
		// stopped, it must not change the scale set afterwards.
		TransformAnimation timed = new GameObject("a").AddComponent<TransformAnimation>();
		Scenes.Set(timed, "timeMax", 0.5f);
		Scenes.Set(timed, "type", 2);
		TransformAnimation endless = new GameObject("b").AddComponent<TransformAnimation>();
		Do("wait 1");
		Assert.Equal((false, true), (timed.enabled, endless.enabled));
		timed.transform.localScale = new Vector3(1, 1, 1);
		Do("wait 0.1");
		Assert.Equal(new Vector3(1, 1, 1), timed.transform.localScale);
	}

	[Theory]
	[InlineData(9f, 16f, 0f, 0f, 1f, 1f)]
	[InlineData(3f, 4f, 0f, 0.125f, 1f, 0.75f)]
	[InlineData(16f, 9f, 0f, 0.341796875f, 1f, 0.31640625f)]
	public void CameraViewKeepsItsAspectOnThePortraitScreen(float w, float h, float x, float y, float width, float height)
	{
		// The expected rects fit a 9:16 portrait screen. The view keeps full width and gets height
		// (9/16)·(h/w), centred. So 3:4 gives a height of 0.75 at y (1 − 0.75)/2 = 0.125, and 16:9
		// gives 81/256 = 0.31640625 at 0.341796875.
		Camera camera = new GameObject("camera").AddComponent<Camera>();
		AdjustAspect.Adjust(camera, w, h);
		Assert.Equal(new Rect(x, y, width, height), camera.rect);
	}
}
