/*
 * Toggles this object between scale 0 and 1 over 0.3 s. A call made while a tween is still running
 * is ignored until iTween's oncomplete calls End.
 */
using UnityEngine;

public class ScaleAnimation : MonoBehaviour {
    private int flag;
    private bool chenging;
	// Use this for initialization 
    void Start()
    {
    }
    public void ScaleChenge()
    {
        //動的中
        if (chenging)
        {
            return;
        }
        // flag starts at 0, so the first call grows the object to 1 and the next shrinks it back
        // to 0.
        flag = flag == 1 ? 0 : 1;
            iTween.ScaleTo(this.gameObject, iTween.Hash(
            "x", flag,
            "y", flag,
            "time", 0.3f,
            "islocal", true,
            "oncomplete", "End",
            "easetype", iTween.EaseType.easeOutCubic));

        chenging = true;
    }

    private void End()
    {
        chenging = false;
    }
}
