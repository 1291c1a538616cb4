/*
 * Holds the UI references of one stage select entry for other code to fill in.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSelectButton : MonoBehaviour {

    public Text stageNumber;
    public Text nowScoreAndBest;
    public Image grayFeadImage;
    public Image lockImage;
    //評価
    public Text rateText;
}
