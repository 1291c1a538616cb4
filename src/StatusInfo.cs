using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// References to the text fields of a status info panel.
/// </summary>
public class StatusInfo : MonoBehaviour {

    [SerializeField]
    private Text statusInfoText;
    [SerializeField]
    private Text UpperInfoText;
    [SerializeField]
    private Text sozaiText;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
