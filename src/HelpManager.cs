/*
 * Opens and closes a help panel by scaling helpHead with iTween, and pages through help sprites
 * with two arrow buttons. Closing the panel when PrefsManager.LoadPlayCountNum(1) returns 0 and
 * firstFlg is set also resets the stage to 0 and loads scene index 2. The close tween is still
 * requested after that load call.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpManager : MonoBehaviour {
    [SerializeField]
    private GameObject helpHead;
    private bool helpActive;
    [SerializeField]
    private float activeEffectTime;

    /*****************英語画像******************/

    [SerializeField]
    private Image helpImage;
    [SerializeField]
    private GameObject[] chengeButton;
    [SerializeField]
    private Sprite[] helpSprites;
    [SerializeField]
    private int nowImageNum;
    public bool firstFlg;

    public void HelpButtonPush()
    {
        // Each press flips the state, so presses alternate between opening the panel to scale 1
        // and closing it to scale 0.
        helpActive = helpActive ? false : true;
        if (helpActive)
        {
            ScaleAnimatin(1f);
        }
        else
        {
            if (PrefsManager.LoadPlayCountNum(1) == 0 && firstFlg)
            {
                FirstHelpClose();
            }
            ScaleAnimatin(0f);
        }
    }
    private void ScaleAnimatin(float to)
    {
        iTween.ScaleTo(helpHead, iTween.Hash(
            "x", to,
            "y", to,
            "time", activeEffectTime,
            "islocal", true,
            "easetype",iTween.EaseType.easeOutQuad
            ));
    }

    /// <summary>
    /// Clamps the page to 0 through helpSprites.Length - 1 and shows only the arrows that can still
    /// move. For example, with 3 sprites on page 1, plus 1 gives 2, which hides chengeButton[0] and
    /// keeps chengeButton[1] visible.
    /// </summary>
    public void ImageChenge(int plus)
    {
        nowImageNum += plus;
        if (nowImageNum <= 0)
        {
            nowImageNum = 0;  
            chengeButton[1].SetActive(false);
            chengeButton[0].SetActive(true);
        }
        else if (nowImageNum >= helpSprites.Length - 1)
        {
            nowImageNum = helpSprites.Length - 1;
            chengeButton[0].SetActive(false);
            chengeButton[1].SetActive(true);
        }
        else
        {
            chengeButton[0].SetActive(true);
            chengeButton[1].SetActive(true);
        }
        helpImage.sprite = helpSprites[nowImageNum];
    }

    private void FirstHelpClose()
    {
        MainManager.mainManager.nowStageNum = 0;
        Application.LoadLevel(2);
    }
}
