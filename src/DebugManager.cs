/*
 * Debug panel: MutekiChenge flips the muteki flag and shows its state in mutekiText, and
 * ReturnTitie loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugManager : MonoBehaviour {

    [SerializeField]
    private Text mutekiText;
    public bool muteki = false;

    void Start () {
	
	}
	
	void Update () {
	
	}

    /// <summary>
    /// 無敵On/Off
    /// </summary>
    public void MutekiChenge()
    {
        muteki = (muteki) ? false : true;
        if(muteki)
        {
            mutekiText.text = "無敵ON";
        }
        else
        {
            mutekiText.text = "無敵OFF";
        }
    }

    /// <summary>
    /// 母艦へ戻る
    /// </summary>
    public  void ReturnTitie()
    {
        Application.LoadLevel(0);
    }


}
