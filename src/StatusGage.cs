/*
 * Holds a status gauge's label and its segment images.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatusGage : MonoBehaviour {

    public Text gageText;
    public Image[] gages;
}
