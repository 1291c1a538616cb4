/*
 * Drives the machine edit screen: it shows the selected machine's status gauges, colors and costs,
 * and spends the sozai held in MainManager on status levels, paint colors and oil. The selection
 * lives in MainManager.nowSelectMathinNum and is mirrored in nowSelectMathinNum, which every
 * display method reads, so the mirror must be updated before they run. Flicks from FripGetter call
 * MathinChenge, which wraps the selection around mathinPosi and tweens MathinsHead to the new
 * machine. Levels come from PlayerStatusManager, and bought colors are kept in PlayerPrefs per
 * machine and color.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayerEditManager : MonoBehaviour
{
    /// <summary>
    /// Sozai price of one oil purchase; BuyOilBySozai also passes it to SupplyOil as the oil added,
    /// so 30 sozai give 30 oil.
    /// </summary>
    private const int oilNedan = 30;
    private const int oilPlus =  100;
	[SerializeField]
	private FripGetter fripGetter;
	[SerializeField]
	private StatusGage[] statusGages;

	[SerializeField]
	private Sprite gageOnSprite;
	[SerializeField]
	private Sprite gageOffSprite;

	[SerializeField]
	private ParticleSystem levelUpEffect;

	[SerializeField]
	private Text sozaiNumText;
	[SerializeField]
	private Text oilText;

	[SerializeField]
	private Image[] playerColorImage; 
	[SerializeField]
	private Sprite[] playerColor_1;
	[SerializeField]
	private Sprite[] playerColor_2;
	[SerializeField]
	private Text nowColorNumberText;
	[SerializeField]
	private Text[] colorValueText;
	[SerializeField]
	private Text[] playerLevelUpCostTexts;
	[SerializeField]
	private Image[] playerLevelUpButton;


	/// <summary>
	/// 現在選択してる機体
	/// </summary>
	private int nowSelectMathinNum;
	/// <summary>
	/// 切り替え中
	/// </summary>
	private bool mathinChenging = false;
	[SerializeField]
	private GameObject MathinsHead;
    [SerializeField]
    private PlayerColorSet[] playerColorSet;

    [SerializeField]
    private GameObject[] oilTypeTextsSozai;
    [SerializeField]
    private GameObject[] oilTypeTextsFree;

    /// <summary>
    /// Labels for machine 0, written to playerStatusUpV by index, so there must be at least as many
    /// entries as texts.
    /// </summary>
    private string[] player_1_StatusUp = {
                                        "10UP",
                                        "5Down",
                                        "30UP",
                                        "10Down",
                                        "20UP",
                                        "10UP",
    };
    private string[] player_2_StatusUp = {
                                        "5UP",
                                        "5Down",
                                        "20UP",
                                        "10Down",
                                        "40UP",
                                        "15UP",
    };


      [SerializeField]
    private Text[] playerStatusUpV;
    [SerializeField]
    private Text[] playerStatusGagesText;


    /// <summary>
    /// 機体Prefabのポジション
    /// </summary>
    float[] mathinPosi = new float[] { 0.0f , -15.0f};

    
    /// <summary>
    /// 倉庫で改造にいる数 
    /// </summary>
    private int[] levelUpSozaiValue = new int[] { 50, 50, 50, 50, 50, 50, 50, 50 , 50 ,50};    //レベル管理

    private int[] coloringValue = new int[] { 300, 300, 300, 300, 300 };
    /// <summary>
    /// PlayerPrefs key prefix; a bought color is stored as 1 under prefix + machine + "/" + color,
    /// e.g. machine 1 color 3 uses "PlayerColors1/3".
    /// </summary>
    private string colorKey = "PlayerColors";

    /// <summary>
    /// Sozai price of unlocking one color, shown as "050" on unbought slots.
    /// </summary>
    private int colorChengeV = 50;

    public static PlayerEditManager instance;

    private void Start()
    {
        // Read first, since ColorImageSet, GageSet and the head position below all index by it.
        nowSelectMathinNum = MainManager.mainManager.nowSelectMathinNum;
        ColorImageSet();

        GageSet();
        //現在選択中の機体
        MathinsHead.transform.position = Vector3.right * mathinPosi[nowSelectMathinNum];

        // The sign of the flick value picks the direction in MathinChenge.
        fripGetter.FripAction += new System.Action<float>(MathinChenge);

        oilText.text = "Oil : " + MainManager.mainManager.oilValue.ToString();

        ColorValueTextWrite();
        LevelUpCostTextWrite();

        OilTypeTextsWrite();

        PlayerStatusUpValueWrite();

        PlayerStatusGagesText();

        // Assigned only after every display has been filled in.
        instance = this;


        SoundManager.soundManager.BGMPlay(true ,0);
    }

    /// <summary>
    /// For each status the first level gauges get the on sprite, red at the cap of 7 and white
    /// below it, and the rest get the off sprite in white, e.g. level 3 lights gauges 0 to 2; a
    /// level above gages.Length would index past the array.
    /// </summary>
    private void GageSet()
    {
        for (int i = 0; i < statusGages.Length; i++)
        {
            for (int n = 0; n <  PlayerStatusManager.instance.playerStatus[nowSelectMathinNum].statusLevels[i] ; n++)
            {
                statusGages[i].gages[n].sprite = gageOnSprite;

                if(PlayerStatusManager.instance.playerStatus[nowSelectMathinNum].statusLevels[i] >= 7 )
                {
                    statusGages[i].gages[n].color = Color.red;
                }
                else
                {
                    statusGages[i].gages[n].color = Color.white;
                }
            }

            for (int n = PlayerStatusManager.instance.playerStatus[nowSelectMathinNum].statusLevels[i] ; n < statusGages[i].gages.Length; n++)
            {
                statusGages[i].gages[n].sprite = gageOffSprite;
                statusGages[i].gages[n].color = Color.white;
            }
        }
        sozaiNumText.text = MainManager.mainManager.sozaiValue.ToString();
    }

    public void MathinChenge(float direction)
    {
        if(direction < 0)
        {
            if( nowSelectMathinNum - 1 >= 0)
            {
                MainManager.mainManager.nowSelectMathinNum--;
            }
            else
            {
                // Stepping back from machine 0 wraps to the last one, placing the head 15 units
                // short of its spot so the tween still slides the same way, e.g. from -30 to -15.
                MainManager.mainManager.nowSelectMathinNum = mathinPosi.Length -1;

                MathinsHead.transform.position = Vector3.right * ( mathinPosi[MainManager.mainManager.nowSelectMathinNum] -15 );
            }

            // Mirror the new selection before the refreshes below, which read nowSelectMathinNum.
            nowSelectMathinNum = MainManager.mainManager.nowSelectMathinNum;

            GageSet();
            TranslateMathin();
            
            PlayerStatusGagesText();
        }
        else
        {
            // A direction of exactly 0 counts as a forward step.
            if(nowSelectMathinNum + 1 < mathinPosi.Length )
            {
                MainManager.mainManager.nowSelectMathinNum++;
            }
            else
            {
                MainManager.mainManager.nowSelectMathinNum = 0;
              
                // Wrapping to machine 0 starts the head at 15 so it slides to 0 like a normal
                // forward step.
                MathinsHead.transform.position = Vector3.right * (mathinPosi[MainManager.mainManager.nowSelectMathinNum] + 15);
            }

            nowSelectMathinNum = MainManager.mainManager.nowSelectMathinNum;

            GageSet();
            TranslateMathin();
       
            PlayerStatusGagesText();
        }
    }

    /// <summary>
    /// 艦体の切り替え演出
    /// </summary>
    private void TranslateMathin()
    {
        mathinChenging = true;
        // Stopping a running tween lets a quick second flick restart from the head's current spot;
        // iTween calls TransEnd by name when the one-second move ends.
        iTween.Stop(MathinsHead);
        iTween.MoveTo(MathinsHead, iTween.Hash("x", mathinPosi[nowSelectMathinNum], "time", 1.0f, "oncomplete", "TransEnd", "oncompletetarget", this.gameObject));
        ColorImageSet();
        ColorValueTextWrite();
        LevelUpCostTextWrite();

        PlayerStatusUpValueWrite();
    }

    private void TransEnd()
    {
        mathinChenging = false;
    }

    public void ColorChenge(int num)
    {
        // Color 0 and already bought colors cost nothing; any other color is paid for once per
        // machine.
        if(num != 0 && PlayerPrefs.GetInt(colorKey + nowSelectMathinNum + "/" + num) == 0)
        {
            // The check is strict, so 50 sozai are not enough and at least 51 are needed; without
            // enough the method returns before any texture changes.
            if (colorChengeV < MainManager.mainManager.sozaiValue)
            {
                MainManager.mainManager.sozaiValue -= colorChengeV;

                PlayerPrefs.SetInt(colorKey + nowSelectMathinNum + "/" + num, 1);           //その色が使用済みとして保存する
                ColorValueTextWrite();

				sozaiNumText.text = MainManager.mainManager.sozaiValue.ToString();
            }
            else
            {
                return;
            }
        }

        nowColorNumberText.text = "Color " + (num+1).ToString();
        // Every material of the selected machine gets colorTextures[num], so each array needs an
        // entry at num.
        for (int n = 0; n < playerColorSet[nowSelectMathinNum].playerMaterials.Length; n++)
        {
            playerColorSet[nowSelectMathinNum].playerMaterials[n].material.mainTexture = playerColorSet[nowSelectMathinNum].playerMaterials[n].colorTextures[num];
        }
    }

    private void ColorImageSet()
    {
        for (int a = 0; a < playerColorImage.Length; a++)
        {
            // Only machines 0 and 1 have sprite lists; any other index leaves the images
            // unchanged.
            if(nowSelectMathinNum == 0)
            {
                playerColorImage[a].sprite = playerColor_1[a];
            }
            else if(nowSelectMathinNum == 1)
            {
                playerColorImage[a].sprite = playerColor_2[a];
            }
        }
    }

    private void PlayerStatusUpValueWrite()
    {
        for (int n = 0; n < playerStatusUpV.Length; n++)
        {
            if (nowSelectMathinNum == 0)
            {
                playerStatusUpV[n].text = player_1_StatusUp[n];
            }
            else
            {
                playerStatusUpV[n].text = player_2_StatusUp[n];
            }    
        }
    }

    private void ColorValueTextWrite()
    {
        //一番はデフォに設定
        colorValueText[0].text = "000";
        // Slot 0 is the free default; other slots show the price while unbought and are hidden
        // once their PlayerPrefs entry is set.
        for (int i = 1; i < colorValueText.Length; i++)
        {
            if (PlayerPrefs.GetInt(colorKey + nowSelectMathinNum + "/" + i) == 0)
            {
                colorValueText[i].gameObject.SetActive(true);
                colorValueText[i].text = colorChengeV.ToString("000");
            }
            else
            {
                colorValueText[i].gameObject.SetActive(false);
            }
        }
    }

    private void LevelUpCostTextWrite()
    {
        for (int a = 0; a < playerLevelUpCostTexts.Length; a++)
        {
            // Shows the next level's price padded to four digits, e.g. level 2 with base 50 shows
            // "0150".
            playerLevelUpCostTexts[a].text = ( ( PlayerStatusManager.instance.playerStatus[nowSelectMathinNum].statusLevels[a] +1) * levelUpSozaiValue[a] ).ToString("0000");
        }
    }

	public void StatusUp(int num)
	{
        // Level 7 is the cap, matching the red gauges in GageSet.
        if (PlayerStatusManager.instance.playerStatus[nowSelectMathinNum].statusLevels[num] >= 7)
        {
            Debug.Log("レベルが最大！！！");
            return;
        }

        int SozaiNedan = (PlayerStatusManager.instance.playerStatus[nowSelectMathinNum].statusLevels[num] + 1) * levelUpSozaiValue[num];

        // Strict as in ColorChenge: at level 6 the cost is 350 and 351 sozai are needed; on
        // failure nothing is spent or raised.
        if ( SozaiNedan < MainManager.mainManager.sozaiValue)
        {
            MainManager.mainManager.sozaiValue -= SozaiNedan;
        }
        else
        {
            return;
        }

		// The level is raised before redrawing, and PlayerLevelUpdate receives the level read
		// after this call.
		PlayerStatusManager.instance.playerStatus[nowSelectMathinNum].StatusUp(num);

        // GageSet also rewrites the sozai count just reduced.
        GageSet();
        levelUpEffect.Play();
        SoundManager.soundManager.SEPlay(3);

        LevelUpCostTextWrite();

        PlayerStatusManager.instance.PlayerLevelUpdate(nowSelectMathinNum, num , PlayerStatusManager.instance.playerStatus[nowSelectMathinNum].statusLevels[num]);

	}


    public void BuyOil()
    {
        //今回だけ無料でオイルを回復するかどうか
        if(MainManager.mainManager.onceOnlyRecoverOilFlag)
        {

            // Clearing the flag before MovieManager.MovieShow makes later presses take
            // BuyOilBySozai.
            MainManager.mainManager.onceOnlyRecoverOilFlag = false;

            MovieManager.MovieShow();
        }
        else
        {
            BuyOilBySozai();
        }
    }

    public void BuyOilBySozai()
    {

         //オイルの値段を下回ってなければオイル回復
        if (oilNedan <= MainManager.mainManager.sozaiValue)
        {
            MainManager.mainManager.sozaiValue -= oilNedan;
        }
        else
        {
            return;
        }
        SupplyOil(oilNedan);
    }

    /// <summary>
    /// オイル補給
    /// </summary>
    /// <param name="plus"></param>
    public void SupplyOil(int plus)
    {
        // Both totals are redrawn since the caller may have spent sozai, and OilTypeTextsWrite
        // switches the labels if the free flag changed.
        MainManager.mainManager.oilValue += plus;
        sozaiNumText.text = MainManager.mainManager.sozaiValue.ToString();
        oilText.text = "Oil : " + MainManager.mainManager.oilValue.ToString();

        levelUpEffect.Play();
        SoundManager.soundManager.SEPlay(7 , 0.7f);

        OilTypeTextsWrite();
    }

    /// <summary>
    /// すこし動くような演出
    /// </summary>
    /// <returns></returns>
    public IEnumerator ReOilBuySozai()
    {
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// オイルを無料で回復するかどうかでテキストを表示する
    /// </summary>
    private void OilTypeTextsWrite()
    {
        // The free and sozai label groups are always shown opposite each other, following
        // onceOnlyRecoverOilFlag.
        if (MainManager.mainManager.onceOnlyRecoverOilFlag)
        {
            foreach (GameObject textObject in oilTypeTextsFree)
            {
                textObject.SetActive(true);
            }
            foreach (GameObject textObject in oilTypeTextsSozai)
            {
                textObject.SetActive(false);
            }
        }
        else
        {
            foreach (GameObject textObject in oilTypeTextsFree)
            {
                textObject.SetActive(false);
            }
            foreach (GameObject textObject in oilTypeTextsSozai)
            {
                textObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// プレイヤー編集画面のテキスト
    /// </summary>
    private void PlayerStatusGagesText()
    {
        Color c_1 = Color.white ;
        Color c_2 = new Color(1f ,0.6f ,0 , 1f);
        Color c_3 = new Color(0 ,0.9f ,1f , 1f);

        // Machine 0 shows all six labels white; any other machine tints labels 0 and 2 cyan and 4
        // and 5 orange, so at least six texts are needed.
        switch (nowSelectMathinNum)
        {
            case 0:
                playerStatusGagesText[0].color = c_1;
                playerStatusGagesText[1].color = c_1;
                playerStatusGagesText[2].color = c_1;
                playerStatusGagesText[3].color = c_1;
                playerStatusGagesText[4].color = c_1;
                playerStatusGagesText[5].color = c_1;
                break;

            default:
                playerStatusGagesText[0].color = c_3;
                playerStatusGagesText[1].color = c_1;
                playerStatusGagesText[2].color = c_3;
                playerStatusGagesText[3].color = c_1;
                playerStatusGagesText[4].color = c_2;
                playerStatusGagesText[5].color = c_2;
                break;
        }
    }

    public void Back()
    {
        // Loads scene index 0; PlanetSelect below loads scene 4.
        Application.LoadLevel(0);
    }

    public void PlanetSelect()
    {
        Application.LoadLevel(4);
    }
}

/// <summary>
/// One entry per machine, indexed by nowSelectMathinNum in ColorChenge.
/// </summary>
[System.Serializable]
public class PlayerColorSet
{
    public PLayerMaterial[] playerMaterials;
}

/// <summary>
/// A material plus one texture per color number; ColorChenge sets its mainTexture to
/// colorTextures[num].
/// </summary>
[System.Serializable]
public class PLayerMaterial
{
    public Material material;
    public Texture[] colorTextures;
}
