/*
 * Builds the stage-select grid and starts a stage when a button is tapped. Start shows the
 * best-score sum, passes the player's totals to RankingService, plays BGM and runs
 * StageButtonCreate, which adds one button per frame. Each button's name holds its zero-based
 * stage index, which StageSelect parses back to choose the stage and to check that the stage
 * before it is cleared.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Cross.WebService;

public class StageSelectManager : MonoBehaviour {

	/// <summary>
	/// ステージセレクトボタンを生成させる親オブジェクト
	/// </summary>
	[SerializeField]
	Transform stageButtonHead;
	/// <summary>
	/// 生成させるやつの原型
	/// </summary>
	[SerializeField]
	StageSelectButton stageButtonOrigen;

	/// <summary>
	/// ステージデータ
	/// </summary>
	[SerializeField]
	StageData stageData;

	/// <summary>
	/// ベストスコア配分TEXT
	/// </summary>
	[SerializeField]
	Text allStageBestSumText;

	/// <summary>
	/// ヘルプマネージャー
	/// </summary>
	[SerializeField]
	HelpManager helpManager;

	// Use this for initialization
	void Start () {

		allStageBestSumText.text = "BestSum : "+MainManager.mainManager.allBestScoreSum;

		StartCoroutine(StageButtonCreate());

		RankingService.InsertRanking(RankingManager.UserName, MainManager.mainManager.allBestScoreSum, LoginTimer.DailyBest, MainManager.mainManager.untilAllGetCoin, 0, 0, 0, null, null,null);

		SoundManager.soundManager.BGMPlay(true,0);

	}

	/// <summary>
	/// さすがに４０個もボタン作らせたら重すぎるので
	/// 間をおいていくつかのボタンを作らせるるorz
	/// </summary>
	/// <returns></returns>
	IEnumerator StageButtonCreate()
	{

		// Twenty buttons in rows of four, 180 units apart, with rows going down; button 5 (k 1, i
		// 0) sits at (0, -180).
		int createCountMax = 20;

		int createCount = 0;

		int tate = 4;

		float intervalScale = 180;

		for (int k = 0; createCount < createCountMax; k++)
		{
			for (int i = 0; i < tate; i++)
			{
				//インスタンス化
				StageSelectButton createButton = (StageSelectButton)Instantiate(stageButtonOrigen, transform.position,Quaternion.identity);

				//インスタンス化したやつを表示する
				createButton.gameObject.SetActive(true);

				createButton.transform.SetParent(stageButtonHead);

				//座標を変える
				createButton.transform.localPosition = new Vector3(intervalScale * i, intervalScale * k * -1, 0);

				//スケールを０に
				createButton.transform.localScale = Vector3.zero;

				//１に拡大していく
				iTween.ScaleTo(createButton.gameObject, iTween.Hash
					("x",1,"y",1,"z",1,
					"islocal",true,
					"time",1f));

				//生成したボタンの名前を変える
				createButton.name = createCount.ToString();

				//ステージ番号の入力
				createButton.stageNumber.text = (createCount + 1).ToString();
				//スコアとベストスコアを表示
				createButton.nowScoreAndBest.text = MainManager.mainManager.bestScores[createCount].ToString("000") + "/" + stageData.stageCoinMax[createCount].ToString("000");

				// The first button is always unlocked, and the k and i test comes first so
				// stageClearFlag is never read at index -1. Other buttons unlock when the previous
				// stage is cleared; locked ones show the gray image.
				if ((k == 0 && i == 0 )|| MainManager.mainManager.stageClearFlag[createCount - 1])
				{
					createButton.rateText.transform.parent.gameObject.SetActive(true);
					createButton.rateText = MainManager.mainManager.StageModeClearRateReturn(createButton.rateText, MainManager.mainManager.bestScores[createCount], stageData.stageCoinMax[createCount]);
				}
				else
				{
					createButton.grayFeadImage.enabled = true;
				}

				//カウントを増やす
				createCount++;

				//もしもボタン生成数が最大数に達したら処理を終わる
				if (!(createCount < createCountMax))
				{
					yield break;
				}

				//１フレームお休み
				yield return null;
			}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}


	/// <summary>
	/// ステージセレクト処理
	/// </summary>
	/// <param name="buttonObje">ボタンオブジェ</param>
	public void StageSelect(GameObject buttonObje)
	{
		// While PrefsManager reports zero for play count 1, a tap opens help in first-time mode
		// instead of starting a stage.
		if (PrefsManager.LoadPlayCountNum(1) == 0)
		{
			helpManager.firstFlg = true;
			helpManager.HelpButtonPush();
		}
		else
		{
			//選ばれたボタンの名前をパースで整数に変えて入れる
			int stageNum = 0;

			//もしも名前をパースできたなら
			if (int.TryParse(buttonObje.name, out stageNum))
			{
				// Stage 0 always starts; any other stage needs the one before it cleared, matching
				// the unlock rule in StageButtonCreate.
				if (stageNum != 0 && !MainManager.mainManager.stageClearFlag[stageNum - 1])
				{
					return;
				}
				//タッチしたボタンを初めから使える状態で始める
				MainManager.mainManager.nowStageNum = stageNum;
				// Scene 2 is loaded after the chosen stage is stored in MainManager.
				Application.LoadLevel(2);
			}
			else
			{
				Debug.LogWarning("名前がオカシイゾ　－＞" + buttonObje.name);
			}
		}

	}

	public void Back()
	{
		// Returns to scene 0.
		Application.LoadLevel(0);
	}

	public void Ranking()
	{
		MainManager.mainManager.Ranking();
	}
	public void Help()
	{
	}
	public void Setting()
	{
	}
	/// <summary>
	/// 押された時の効果音
	/// </summary>
	public void PushSoundPlay()
	{
		SoundManager.soundManager.SEPlay(0);
	}
}
