/*
 * Runs one play of the game scene. On start it picks the active player object, tells the stage
 * which mode and stage to build, and starts a real-time clock. Input handlers pass movement on to
 * the chosen player and log each action string to the recorder when one is assigned. A game over
 * and the end of the goal effect both lead to a single result step that runs at most once. That
 * step updates saved bests and progress, writes the result screen and sends a history record.
 * Result buttons then load scenes by build index, and the retry paths also send a history record
 * that carries the outcome kept from the result.
 */
using UnityEngine; 
using System.Collections;
using System;
using System.Collections.Generic;
using GooglePlayGames; 
using UnityEngine.SocialPlatforms;
using Cross.WebService;
using UnityEngine.UI;

// ゲームシーンの大元になるスクリプト、各スクリプトはここから参照される

public class MyGameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake so other scripts can reach this manager; it holds the instance that awoke most
    /// recently.
    /// </summary>
    public static MyGameManager gameManager;

    /// <summary>
    /// The player chosen from players in Start; the input and result methods all go through it.
    /// </summary>
    [HideInInspector]
    public PlayerManager playerManager;
    /// <summary>
    /// Indexed by player number: index 2 outside Arcade mode, the selected machine number in Arcade
    /// mode, so the array must cover both.
    /// </summary>
    [SerializeField]
    private PlayerManager[] players;

    public StageManager stageManager;
    public LayoutManager layoutManager;
    public DebugManager debugManager;
    public Transform tubeHead;
    public Rigidbody tubeHeadRigidbody;
    public PlayerRecordManager playerRecordManager; // 記録用
    public float gimicTimeScale; // ギミックの動いてる時間のタイムスケール

    /// <summary>
    /// Real-time value taken at the end of Start; Result rounds the elapsed seconds, so 41.6
    /// seconds gives a clear time of 42.
    /// </summary>
    private float startTime;
    /// <summary>
    /// Guards Result so a game over and a goal cannot both report an outcome.
    /// </summary>
    private bool resulted;
    /// <summary>
    /// Filled in Result from StageData, in Stage mode only.
    /// </summary>
    public static int MaxCoin;					// このステージの最大獲得コイン数
    public static int StageNum;
    /// <summary>
    /// Result copies the outcome here so Retry and RetrunStageSelect can report it later; it stays
    /// false until a result happens.
    /// </summary>
    private bool clearF = false;

    [SerializeField]
    private LoadHistoryCommonManager loadHistoryCommonManager;

    public Transform progressTop;

    [SerializeField]
    private Skybox skybox;
    [SerializeField]
    private Material[] skyboxMaterials;

    void Awake()
    {
        gameManager = this;
    }

    void Start()
    {
        // Player selection and mode setup run only in the scene named GameScene; in any other
        // scene playerManager must already be set before the calls below.
        if (Application.loadedLevelName == "GameScene")
        {
            SoundManager.soundManager.BGMPlay(true, 1);

            int playerNum = 2;
            if(MainManager.mainManager.nowMode == MainManager.Arcade_Mode)
            {
                playerNum = MainManager.mainManager.nowSelectMathinNum;
            }
            // The chosen player is activated before it becomes playerManager and receives
            // PlayerStart.
            players[playerNum].gameObject.SetActive(true);
            playerManager = players[playerNum];

            stageManager.nowStageNum = MainManager.mainManager.nowStageNum;

            if (MainManager.mainManager.nowMode == MainManager.Arcade_Mode)
            {
                stageManager.arcadeStageMode.On = true;

                // The arcade stage number selects the skybox, so skyboxMaterials needs one entry
                // per arcade stage.
                skybox.material = skyboxMaterials[MainManager.mainManager.arcadeStageNum];
            }

            if(MainManager.mainManager.nowMode == MainManager.Stage_Mode)
            {
                // StageNum is one-based while nowStageNum is zero-based.
                StageNum = MainManager.mainManager.nowStageNum + 1;
                MainManagerC.LoadInterstitial();
            }
        }

        playerManager.PlayerStart();
        stageManager.StageCreateStart();
        layoutManager.StageInfoWrite();
        // The clock starts only after setup, so stage creation time is left out of the clear time.
        startTime = Time.realtimeSinceStartup;
    }

    public void MoveStart(string buttonType)
    {
		ActionSend(buttonType);
	}

	public void MoveEnd(string buttonType)
    {
        playerManager.RotateEnd();

		// Releases are logged with an "e" prefix, so a button type "L" logs "L" on press and "eL"
		// on release.
		ActionSend("e" + buttonType);
	}

	public void ActionSend(string actionType)
    {
		// Recording is optional; with no recorder assigned, actions are dropped.
		if (playerRecordManager)
        {
			playerRecordManager.RecordAction(actionType);
		}
	}

	public void RotatePlayer(float direction)
    {
        playerManager.RotateTubeHead(direction);
	}

	public void PlayerBarstStart()
    {
		playerManager.BarstStart();
	}

    public void GameOver()
    {
        Result(false);
    }

    public void GoalEffectStart()
    {
		// "g" marks reaching the goal in the recorded action log.
		ActionSend("g");
		SoundManager.soundManager.SEPlay(2);
        StartCoroutine(GoalEffecting());
    }

    /// <summary>
    /// Starts a 2 second fade of the goal image from opaque white to clear, and shows the result
    /// after 0.5 seconds while the fade is still running.
    /// </summary>
    IEnumerator GoalEffecting()
    {
        gameManager.layoutManager.goalWhiteImage.color = Color.white;
        ImageColorChenge(gameManager.layoutManager.goalWhiteImage, Color.white, new Color(1, 1, 1, 0), 2);
        yield return new WaitForSeconds(0.5f);
        Result(true);
    }

    void Result(bool stageClear)
    {
        if (resulted) return;  
        resulted = true;
        clearF = stageClear;
        // Set on every result, in both modes.
        MainManager.mainManager.onceOnlyRecoverOilFlag = true;
        if (MainManager.mainManager.nowMode == MainManager.Stage_Mode)
        {
            if (stageClear)
            {
                MainManager.mainManager.UpdateStageClearFlag(MainManager.mainManager.nowStageNum, true);
            }

            // The best is read before any update and replaced only when strictly beaten: best 5
            // with 7 coins saves 7 and sets bestCoin, while 5 coins changes nothing.
            int bestScore = MainManager.mainManager.bestScores[stageManager.nowStageNum];
            int coinScore = stageManager.getCoin;
            MainManager.mainManager.UpdateGetUntilAllGetCoin(coinScore);

            // 時間計測
            int clearTime = (int)System.Math.Round(Time.realtimeSinceStartup - startTime);
            Debug.Log("time " + clearTime);

            bool bestCoin = false;
            if (coinScore > bestScore)
            {
                MainManager.mainManager.UpdateBestScore(stageManager.nowStageNum, coinScore);
                bestScore = coinScore;
                bestCoin = true;
            }

            layoutManager.ResultLayoutWrite(coinScore, bestScore, stageClear, bestCoin);

            MainManagerC.ShowInterstitial();

            StageData stagedata = new StageData();

            MaxCoin = stagedata.stageCoinMax[MainManager.mainManager.nowStageNum];

            int stageNum = MainManager.mainManager.nowStageNum + 1;
            int clear;

            // History records encode a clear as 0 and a failure as 1.
            if (stageClear == true)
            {
                clear = 0;
            }
            else
            {
                clear = 1;
            }
            DataSend.SendCommonHistroy(stageNum, clear, coinScore, clearTime, MaxCoin, loadHistoryCommonManager.ServerScoreActive);
            // The play count is keyed by the one-based stage number, the same key that Retry and
            // RetrunStageSelect read.
            PrefsManager.SavePlayCountNum(stageManager.nowStageNum + 1);
        }
        else
        {
            // AC
            int planetBestScore = MainManager.mainManager.planetBestScores[MainManager.mainManager.arcadeStageNum];

            // Distance travelled along z, divided by 100 and plus one, then truncated: starting at
            // 0 and ending at z 250 gives 3.5, so 3.
            int phaseScore = (int)((gameManager.playerManager.gameObject.transform.position.z - playerManager.startZPosi) / 100f + 1);

            // 時間計測
            int clearTime = (int)System.Math.Round(Time.realtimeSinceStartup - startTime);
            Debug.Log("time " + clearTime);

            bool newRecord = false;

            if (phaseScore > planetBestScore)
            {
                MainManager.mainManager.UpdatePlanetBestScore(MainManager.mainManager.arcadeStageNum, phaseScore);
                planetBestScore = phaseScore;
                newRecord = true;
            }

            // Stage progress is saved separately from the phase score and only when it exceeds the
            // stored best.
            int nowPlanetProgress = gameManager.stageManager.arcadeStageMode.nowStageProgress;
            int planetBestProgress = MainManager.mainManager.planetBestProgress[MainManager.mainManager.arcadeStageNum];

            if (nowPlanetProgress > planetBestProgress)
            {
                MainManager.mainManager.UpdatePlanetProgress(MainManager.mainManager.arcadeStageNum, nowPlanetProgress);
            }

            if (stageClear)
            {
                // The planet clear is kept both in memory and in PlayerPrefs under "planetClear"
                // plus the arcade stage index.
                MainManager.mainManager.planetClearFlag[MainManager.mainManager.arcadeStageNum] = 1;
                PlayerPrefs.SetInt("planetClear" + MainManager.mainManager.arcadeStageNum, 1);
            }

            layoutManager.ResultLayoutWrite(phaseScore, planetBestScore, stageClear, newRecord);



            int arcadeStageNum = MainManager.mainManager.arcadeStageNum + 1;
            int clear;

            if (stageClear == true)
            {
                clear = 0;
            }
            else
            {
                clear = 1;
            }
            DataSend.SendCommonHistroyArcade(arcadeStageNum, clear, phaseScore, clearTime);
        }
    }

    void ImageColorChenge(Image image, Color from, Color to, float timeMax)
    {
        StartCoroutine(ImageColorChenging(image, from, to, timeMax));
    }

    /// <summary>
    /// The final assignment sets the exact end color even if the last step overshot; Color.Lerp
    /// clamps its factor, so time past timeMax cannot push past the end color.
    /// </summary>
    IEnumerator ImageColorChenging(Image image, Color from, Color to, float timeMax)
    {
        float time = 0;
        while (true)
        {
            time += Time.deltaTime;
            image.color = Color.Lerp(from, to, time / timeMax);
            if (time >= timeMax)
            {
                break;
            }
            yield return null;
        }
        image.color = to;
    }

    public void RetrunStageSelect()
    {
        int clear;
        if (clearF == true)
        {
            clear = 0;
        }
        else
        {
            clear = 1;
        }

        // Both this method and Retry send a Retry-type record with the one-based stage and saved
        // play count; only the seventh argument differs, 0 here and 1 in Retry.
        Cross.WebService.Service.InsertCommonHistory(Cross.CommonHistoryType.Retry, Utility.GenerateId, null, null, MainManager.mainManager.nowStageNum + 1, clear, 0, PrefsManager.LoadPlayCountNum(stageManager.nowStageNum + 1)
                                    ,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null);

        SoundManager.soundManager.BGMPlay(true, 0);
        // Loads build index 1, while Next and Retry reload index 2.
        Application.LoadLevel(1);
    }

    public void Share()
    {
        MainManager.mainManager.Share();
    }

    public void Plus()
    {
        MainManager.mainManager.Plus();
    }

    public void Next()
    {
        // The shared stage number is advanced before the reload, so the next Start builds the
        // following stage.
        MainManager.mainManager.nowStageNum++;
        Application.LoadLevel(2);
    }

    public void Retry()
    {
        int clear;
        if(clearF == true)
        {
            clear = 0;
        }
        else
        {
            clear = 1;
        }

        Cross.WebService.Service.InsertCommonHistory(Cross.CommonHistoryType.Retry, Utility.GenerateId, null, null, MainManager.mainManager.nowStageNum + 1, clear, 1, PrefsManager.LoadPlayCountNum(stageManager.nowStageNum + 1)
                                    ,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null,null);

        Application.LoadLevel(2);
    }

    public void Ranking()
    {
        MainManager.mainManager.Ranking();
    }

    public void Rate()
    {
        MainManager.mainManager.Rate();
    }

    public void PushSoundPlay()
    {
        SoundManager.soundManager.SEPlay(0);
    }
}
