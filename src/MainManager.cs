/*
 * Keeps the game's persistent progress in one object that survives scene loads: Awake loads best
 * scores, planet records, clear flags, color, sound, coin and oil values from PlayerPrefs into
 * public fields, and the Update methods write each change to both the field and its key. Keys are
 * built as a prefix plus an index, so array lengths decide how many keys are read. Oil also grows
 * with time away: Start hooks TimeToOilPlus to the time source, and oil is written to PlayerPrefs
 * only on pause and quit.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainManager : MonoBehaviour
{
	public const int Stage_Mode = 0;

	public const int Arcade_Mode = 1;

	/// <summary>
	/// Static so that copies created when a scene holding this object is loaded again see it and
	/// destroy themselves in Awake, leaving mainManager on the first instance.
	/// </summary>
	private static bool created = false;

	public static MainManager mainManager;

	private int stageMax = 20;

	public int nowStageNum;

	public int arcadeStageNum;

	public int arcadeStartProgressPoint;

	public int nowMode;

	private string bestScorePrefsString = "BESTSCORE";

	public int[] bestScores = new int[20];

	private string playerColorPrefsString = "PlayerColor";

	public int nowSelectPlayerColor;

	private string soundPrefsString = "Sound";

	public int soundOn;

	/// <summary>
	/// Reads and writes PlayerPrefs on every access instead of caching, so sozaiValue += n is one
	/// read and one write; a missing key reads as 0.
	/// </summary>
	public int sozaiValue
	{
		get
		{
			return PlayerPrefs.GetInt("Sozai");
		}
		set
		{
			PlayerPrefs.SetInt("Sozai", value);
		}
	}

	public bool[] stageClearFlag = new bool[20];

	private string stageClearFlagString = "StageClearFlag";

	public int[] planetBestScores = new int[4];

	public int[] planetBestProgress = new int[4];

	private string untilAllGetCoinString = "UntilCoin";

	public int untilAllGetCoin;

	public List<ActionInfo> backRecords = new List<ActionInfo>();

	public int[] planetClearFlag = new int[4];

	public int nowSelectMathinNum;

	public int allBestScoreSum;

	public int oilValue;

	public bool onceOnlyRecoverOilFlag;

	[SerializeField]
	private CrossTimeGet crossTimeGet;

	private void Awake()
	{
		if (!created)
		{
			DontDestroyOnLoad(gameObject);
			created = true;
			mainManager = this;
			AllBestScoreGet();
			IntArrayPlayerPrefs(ref planetBestScores, "planetBest");
			IntArrayPlayerPrefs(ref planetBestProgress, "planetProgress");
			PlayerColorGet();
			SoundInfoGet();
			for (int i = 0; i < stageClearFlag.Length; i++)
			{
				stageClearFlag[i] = GetStageClearFlag(i);
			}
			untilAllGetCoin = GetUntilAllGetCoin();
			UpdateAllBestScoreSum();
			oilValue = PlayerPrefs.GetInt("Oil");
			for (int j = 0; j < planetClearFlag.Length; j++)
			{
				planetClearFlag[j] = PlayerPrefs.GetInt("planetClear" + j.ToString());
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}

	private void Start()
	{
		// A stored sound value of 0 means sound on; any other value turns it off.
		SoundManager.soundManager.playSound = (soundOn == 0);
		SoundManager.soundManager.BGMPlay(SoundManager.soundManager.playSound, 0);
		crossTimeGet.timeGetAction += TimeToOilPlus;
		crossTimeGet.EndTimeGet();
		// First-launch grant: while the Shokai key is still 0, 800 oil and 100 sozai are added
		// once and the key is set so later launches skip this. The oil reaches PlayerPrefs only at
		// the next pause or quit.
		if (PlayerPrefs.GetInt("Shokai") == 0)
		{
			oilValue += 800;
			sozaiValue += 100;
			PlayerPrefs.SetInt("Shokai", 1);
		}
	}

	public void StageModeStart()
	{
		nowMode = Stage_Mode;
		Application.LoadLevel(1);
	}

	public void ArcadeModeStart()
	{
		nowMode = Arcade_Mode;
		Application.LoadLevel(3);
	}

	private void AllBestScoreGet()
	{
		for (int i = 0; i < stageMax; i++)
		{
			bestScores[i] = BestScoreGet(i);
		}
	}

	private void UpdateAllBestScoreSum()
	{
		allBestScoreSum = 0;
		for (int i = 0; i < bestScores.Length; i++)
		{
			allBestScoreSum += bestScores[i];
		}
	}

	private void AllPlanetBestScoreGet()
	{
		for (int i = 0; i < planetBestScores.Length; i++)
		{
			planetBestScores[i] = PlayerPrefs.GetInt("planetBest" + i);
		}
	}

	/// <summary>
	/// Fills every slot from keys name plus index, e.g. planetBest0 to planetBest3 for a length-4
	/// array; missing keys give 0.
	/// </summary>
	private void IntArrayPlayerPrefs(ref int[] ints, string name)
	{
		for (int i = 0; i < ints.Length; i++)
		{
			ints[i] = PlayerPrefs.GetInt(name + i);
		}
	}

	/// <summary>
	/// Keeps the list itself, not a copy, and logs it as type,time pairs joined by slashes with
	/// times at two decimals in invariant culture, e.g. X,1.50/Y,2.25 for two records.
	/// </summary>
	public void NewRecordGet(List<ActionInfo> record)
	{
		backRecords = record;
		string text = string.Empty;
		for (int i = 0; i < record.Count; i++)
		{
			text = text + record[i].actionType + "," + record[i].time.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
			if (i < record.Count - 1)
			{
				text += "/";
			}
		}
		Debug.Log(text);
	}

	private int BestScoreGet(int stageNum)
	{
		return PlayerPrefs.GetInt(bestScorePrefsString + stageNum);
	}

	/// <summary>
	/// Writes the score without comparing it to the stored best, so the caller decides whether it
	/// is a record; it also recomputes allBestScoreSum. stageNum must be 0 to 19.
	/// </summary>
	public void UpdateBestScore(int stageNum, int setScore)
	{
		PlayerPrefs.SetInt(bestScorePrefsString + stageNum, setScore);
		bestScores[stageNum] = setScore;
		UpdateAllBestScoreSum();
	}

	private void PlayerColorGet()
	{
		nowSelectPlayerColor = PlayerPrefs.GetInt(playerColorPrefsString);
	}

	public void UpdatePlayerColor(int setColorNum)
	{
		nowSelectPlayerColor = setColorNum;
		PlayerPrefs.SetInt(playerColorPrefsString, setColorNum);
	}

	private void SoundInfoGet()
	{
		soundOn = PlayerPrefs.GetInt(soundPrefsString);
	}

	public void UpdateSoundOn(int set)
	{
		soundOn = set;
		SoundManager.soundManager.playSound = (soundOn == 0);
		SoundManager.soundManager.BGMPlay(SoundManager.soundManager.playSound, 0);
		PlayerPrefs.SetInt(soundPrefsString, set);
	}

	public int GetUntilAllGetCoin()
	{
		return PlayerPrefs.GetInt(untilAllGetCoinString);
	}

	public void UpdateGetUntilAllGetCoin(int plus)
	{
		untilAllGetCoin += plus;
		PlayerPrefs.SetInt(untilAllGetCoinString, untilAllGetCoin);
	}

	public bool GetStageClearFlag(int num)
	{
		return PlayerPrefs.GetInt(stageClearFlagString + num) != 0;
	}

	public void UpdateStageClearFlag(int num, bool set)
	{
		stageClearFlag[num] = set;
		PlayerPrefs.SetInt(stageClearFlagString + num, set ? 1 : 0);
	}

	public void UpdatePlanetBestScore(int num, int setScore)
	{
		planetBestScores[num] = setScore;
		PlayerPrefs.SetInt("planetBest" + num, setScore);
	}

	public void UpdatePlanetProgress(int num, int setProgress)
	{
		planetBestProgress[num] = setProgress;
		PlayerPrefs.SetInt("planetProgress" + num, setProgress);
	}

	/// <summary>
	/// Integer division turns the count into a percent: parcent 7 of max 20 gives 35, grade C.
	/// Bands are up to 20 D, 40 C, 60 B, 80 A, 100 S; above 100 the text is left unchanged, and max
	/// 0 throws DivideByZeroException.
	/// </summary>
	public Text StageModeClearRateReturn(Text text, int parcent, int max)
	{
		int percent = parcent * 100 / max;
		if (percent <= 20)
		{
			text.text = "D";
			text.color = Color.red;
		}
		else if (percent <= 40)
		{
			text.text = "C";
			text.color = Color.green;
		}
		else if (percent <= 60)
		{
			text.text = "B";
			text.color = Color.magenta;
		}
		else if (percent <= 80)
		{
			text.text = "A";
			text.color = Color.blue;
		}
		else if (percent <= 100)
		{
			text.text = "S";
			text.color = Color.yellow;
		}
		return text;
	}

	/// <summary>
	/// Here parcent is already a percentage. Bands up to 35, 50, 70, 93 and 100 give D to S with
	/// sozaiRate 1.0 to 1.2; e.g. 60 gives B and 1.1. Above 100 both the text and sozaiRate keep
	/// their previous values.
	/// </summary>
	public Text ArcadeModeClearRateReturn(Text text, int parcent, ref float sozaiRate)
	{
		if (parcent <= 35)
		{
			text.text = "D";
			text.color = Color.red;
			sozaiRate = 1f;
		}
		else if (parcent <= 50)
		{
			text.text = "C";
			text.color = Color.green;
			sozaiRate = 1.05f;
		}
		else if (parcent <= 70)
		{
			text.text = "B";
			text.color = Color.magenta;
			sozaiRate = 1.1f;
		}
		else if (parcent <= 93)
		{
			text.text = "A";
			text.color = Color.blue;
			sozaiRate = 1.15f;
		}
		else if (parcent <= 100)
		{
			text.text = "S";
			text.color = Color.yellow;
			sozaiRate = 1.2f;
		}
		return text;
	}

	public void Ranking()
	{
	}

	public void Rate()
	{
		Application.OpenURL("market://details?id=com.obveza.hyperdome2");
	}

	public void Share()
	{
	}

	public void Plus()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Games");
	}

	/// <summary>
	/// Converts seconds away into oil: under 200 seconds nothing is added; longer spans are capped
	/// at 86400 and give one oil per 100 seconds plus one. E.g. 199 gives 0, 250 gives 3, and
	/// 100000 is capped and gives 865.
	/// </summary>
	private void TimeToOilPlus(int timeSeconds)
	{
		if (timeSeconds > 0)
		{
			if (timeSeconds >= 200)
			{
				if (timeSeconds > 86400)
				{
					timeSeconds = 86400;
				}
				oilValue += timeSeconds / 100 + 1;
			}
		}
	}

	public void OnApplicationQuit()
	{
		PlayerPrefs.SetInt("Oil", oilValue);
		crossTimeGet.SaveEndTime();
	}

	/// <summary>
	/// Oil is held only in oilValue while running, so pausing writes it to PlayerPrefs along with
	/// the end time, as quitting does; resuming calls EndTimeGet again as Start does.
	/// </summary>
	private void OnApplicationPause(bool pause)
	{
		if (pause)
		{
			PlayerPrefs.SetInt("Oil", oilValue);
			crossTimeGet.pauseEndTimeRealtime = Time.realtimeSinceStartup;
			crossTimeGet.SaveEndTime();
		}
		else
		{
			crossTimeGet.EndTimeGet();
		}
	}
}
