/*
 * Drives the in-game HUD and the end-of-run result panel. It enables the layout for the current
 * mode, and keeps the kill counter, which charges a burst button after ten kill updates. At the
 * end of a run, ResultLayoutWrite fills a ResultLayout: stage mode rates the score against the
 * stage coin maximum. Arcade mode derives a clear point from kill ratio, distance reached and
 * damage taken, then adds the resulting reward to MainManager. Area messages pop in, shrink after
 * 2.2 s and hide at 3 s, and a newer message replaces any pending one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class LayoutManager : MonoBehaviour {

    [SerializeField]
    private GameObject[] modeLayouts;

    [SerializeField]
    private Text coinText;
    [SerializeField]
    private GameObject coinInfo;

    //マスク
    public Image upperMistImage;
    public Image goalWhiteImage;

    //結果リザルト
    public GameObject clearResultObj;
    public GameObject failureResultObj;

    public Text stageText;

    public ResultLayout resultLayout;

    public Image warningImage;

    public Text destroyEnemyCountText;

    [HideInInspector]
    public int destroyCount;

    [SerializeField]
    private StageProgressPointer stageProgressPointer;

    //爆弾
    [SerializeField]
    private Image barstButton;
    /// <summary>
    /// Counts kill updates with a positive amount since the button was last charged. It is not the
    /// number of enemies killed.
    /// </summary>
    private int barstCount;
    /// <summary>
    /// True while a charge is waiting to be used. While it is set, further kills do not add to
    /// barstCount.
    /// </summary>
    private bool barstFulled;
    private bool barstStartOK;

    //エリアポイント書き込み
    [SerializeField]
    private Text ereaPointWriteText;

    public GameObject notOilTextObject;

    /// <summary>
    /// An out-of-range nowMode only logs a warning, leaving every mode layout inactive.
    /// </summary>
    void Start () {
        try
        {
            modeLayouts[MainManager.mainManager.nowMode].SetActive(true);
        }
        catch(IndexOutOfRangeException e)
        {
            Debug.LogWarning(e);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void StageInfoWrite()
    {
        if (stageText)
        {
            // nowStageNum is zero-based, so stage index 0 is shown as "STAGE 1".
            this.stageText.text = "STAGE " + (MainManager.mainManager.nowStageNum + 1);
        }
    }

    public void CoinTextWrite(int coinValue)
    {
        coinText.text = coinValue.ToString();
    }

    public void DestroyEnemyCountWrite(int plus)
    {
        destroyCount += plus;
        // The denominator is read from the stage manager on every call, so the text always
        // reflects the current active bug count.
        this.destroyEnemyCountText.text = destroyCount.ToString() + "/" + MyGameManager.gameManager.stageManager.activeBugCount.ToString();

        // Counts calls, not kills. Ten calls with plus 1 charge the button, and one call with plus
        // 5 adds only 1 to the count.
        if (plus > 0 && !barstFulled)
        {
            barstCount++;
            if (barstCount >= 10)
            {
                barstButton.transform.parent.gameObject.SetActive(true);
                barstButton.fillAmount = 1;
                barstFulled = true;
                barstCount = 0;
                barstStartOK = true;
            }
        }
    }

    public void BarstUse()
    {
        if (barstFulled)
        {
            StartCoroutine(Barsting());
            // Cleared as soon as the drain starts, so a second tap cannot start another coroutine.
            // Kills resume charging during the drain.
            this.barstFulled = false;
        }
    }
    /// <summary>
    /// バースト機能
    /// </summary>
    /// <returns></returns>
    IEnumerator Barsting()
    {
        float time = 0;
        float timeMax = 4;
        while (true)
        {
            // The fill drains linearly over four seconds, for example 0.75 after one second. The
            // parent object is hidden once time reaches 4 s.
            barstButton.fillAmount = 1 - (time / timeMax);
            time += Time.deltaTime;
            if (time >= timeMax)
            {
                break;
            }
            yield return null;
        }
        barstButton.transform.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Result sprite index 0 means a best-score clear, 1 an ordinary clear and 2 a failure. The
    /// rest of the panel then branches on stage mode versus arcade.
    /// </summary>
    public void ResultLayoutWrite(int score , int bestScore , bool stageClear , bool best)
    {
        coinInfo.SetActive(false);
        resultLayout.gameObject.SetActive(true);
        resultLayout.scoreText.text = score.ToString();

        resultLayout.bestScoreText.text = "BEST : " + bestScore.ToString();
        resultLayout.modeLayouts[MainManager.mainManager.nowMode].SetActive(true);
        if (stageClear)
        {
            if (best)
            {
                resultLayout.resultTypeImage.sprite = resultLayout.resultTypeSprite[0];
                // The first tween grows the image to 2x over 0.5 s. The second tween's 0.8 s delay
                // starts the shrink back to 1x only after the pop has finished.
                iTween.ScaleTo(resultLayout.resultTypeImage.gameObject, iTween.Hash(
                    "x", 2,
                    "y", 2,
                    "time", 0.5f
                    ));
                iTween.ScaleTo(resultLayout.resultTypeImage.gameObject, iTween.Hash(
                    "x", 1,
                    "y", 1,
                    "time", 0.5f,
                    "delay", 0.8f
                    ));
                resultLayout.shareButton.SetActive(true);
            }
            else
            {
                resultLayout.resultTypeImage.sprite = resultLayout.resultTypeSprite[1];
                // The non-best clear pops to 1.5x instead. Its 0.5 s delay begins the shrink
                // exactly as the grow ends.
                iTween.ScaleTo(resultLayout.resultTypeImage.gameObject, iTween.Hash(
                    "x", 1.5,
                    "y", 1.5,
                    "time", 0.5f
                    ));
                iTween.ScaleTo(resultLayout.resultTypeImage.gameObject, iTween.Hash(
                    "x", 1,
                    "y", 1,
                    "time", 0.5f,
                    "delay", 0.5f
                    ));
            }
        }
        else
        {
            resultLayout.resultTypeImage.sprite = resultLayout.resultTypeSprite[2];
        }
        if (MainManager.mainManager.nowMode == MainManager.Stage_Mode)
        {

            resultLayout.rateText = MainManager.mainManager.StageModeClearRateReturn(resultLayout.rateText, score, MyGameManager.gameManager.stageManager.stageData.stageCoinMax[MainManager.mainManager.nowStageNum]);
            // With 10 flags and nowStageNum 9, the length test 10 <= 10 is true, so the last index
            // of stageClearFlag always shows FairButtons whatever its flag holds.
            if (MainManager.mainManager.stageClearFlag.Length <= MainManager.mainManager.nowStageNum + 1 || MainManager.mainManager.stageClearFlag[MainManager.mainManager.nowStageNum] == false)

            {
                resultLayout.FairButtons.SetActive(true);
            }
            else
            {
                resultLayout.ClearButtons.SetActive(true);
            }
        }
        else
        {
            //仕様
            float average = 0f;
            // Below 10 active bugs the kill ratio contributes nothing. With 40 bugs and 30 kills
            // it contributes 0.75.
            if (MyGameManager.gameManager.stageManager.activeBugCount >= 10)
            {
                average = (float)this.destroyCount / MyGameManager.gameManager.stageManager.activeBugCount;
            }

            float distance = 0;
            // This is the fraction of the course covered since the start position, which is then
            // bucketed below.
            distance = (MyGameManager.gameManager.playerManager.transform.position.z - MyGameManager.gameManager.playerManager.startZPosi) / MyGameManager.gameManager.stageManager.arcadeStageMode.stageMaxLength;

            // Buckets map the covered fraction to a score: under 0.08 gives 0.2, under 0.15 gives
            // 0.4, under 0.27 gives 0.6, under 0.4 gives 0.8, and anything else gives 1.
            if (distance < (0.08f))
            {
                distance = 0.2f;
            }
            else if(distance < (0.15))
            {
                distance = 0.4f;
            }
            else if (distance < (0.27))
            {
                distance = 0.6f;
            }
            else if (distance < (0.4))
            {
                distance = 0.8f;
            }
            else
            {
                distance = 1f;
            }
            
            // Each damage taken costs 0.2 before halving. For example, average 0.5, distance 0.8
            // and one hit give (1.3 - 0.2) / 2 * 100 = 55.
            int clearPoint = (int)Math.Round((((average + distance)-0.2f*MyGameManager.gameManager.playerManager.damegedCount) / 2) * 100f);
            float scorevalue = 1f;
            // scorevalue enters as 1 and is passed by ref, so whatever ArcadeModeClearRateReturn
            // leaves in it becomes the multiplier for the reward below.
            resultLayout.rateText = MainManager.mainManager.ArcadeModeClearRateReturn(resultLayout.rateText,clearPoint , ref scorevalue);
            
            // A score of 1200 with a multiplier of 1.5 adds 1800 to sozaiValue.
            int getSozai = (int)Math.Round(score * scorevalue);
            MainManager.mainManager.sozaiValue += getSozai;
            this.resultLayout.getSozaiText.text = getSozai.ToString();

            this.resultLayout.oilText.text = MainManager.mainManager.oilValue.ToString();

            //リザルトでの進行率
            resultLayout.stageProgressSlider.value = (MyGameManager.gameManager.playerManager.transform.position.z) / (MyGameManager.gameManager.stageManager.arcadeStageMode.stageMaxLength);
        }
    }

    public void EreaPointTextWrite(string text)
    {
        if (!ereaPointWriteText)
        {
            return;
        }
        ereaPointWriteText.gameObject.SetActive(true);
        // Scale and position are reset because the previous message's shrink leaves the y scale at
        // 0.
        ereaPointWriteText.gameObject.transform.localScale = new Vector3(1, 1, 1);
        ereaPointWriteText.transform.localPosition = new Vector3(0, 206, 0);
        ereaPointWriteText.text = text;
        // A message still showing gives up its pending shrink and hide to the new one.
        iTween.Stop(ereaPointWriteText.gameObject);
        CancelInvoke("EreaPointTextFalse");
        iTween.ScaleTo(ereaPointWriteText.gameObject, iTween.Hash(
            "y", 0,
            "delay", 2.2f,
            "islocal", true,
            "time", 0.5f
            ));

        // Hiding at 3 s follows the 2.2 s delay plus the 0.5 s shrink.
        Invoke("EreaPointTextFalse", 3f);
    }

    private void EreaPointTextFalse()
    {
        ereaPointWriteText.gameObject.SetActive(false);
    }
}
