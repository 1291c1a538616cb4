/*
 * Holds the result panel's UI references that LayoutManager.ResultLayoutWrite fills in at the end
 * of a run.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultLayout : MonoBehaviour {
    public Text scoreText;
    public Text bestScoreText;

    public Text rateText;

    public Text getSozaiText;
    public Text oilText;

    public Image resultTypeImage;
    /// <summary>
    /// LayoutManager uses index 0 for a best clear, 1 for an ordinary clear and 2 for a failure.
    /// </summary>
    public Sprite[] resultTypeSprite;
    public GameObject shareButton;
    public GameObject ClearButtons;
    public GameObject FairButtons;
    /// <summary>
    /// Indexed by MainManager's nowMode when the panel is shown.
    /// </summary>
    public GameObject[] modeLayouts;

    public Slider stageProgressSlider;
	// Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
