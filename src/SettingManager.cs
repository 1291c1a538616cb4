/*
 * Drives the settings panel: Start checks only the toggle whose index matches the saved player
 * color, and the handlers store a new color, flip soundOn between 0 and 1 with its matching
 * sprite, or show and hide the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingManager : MonoBehaviour {

	[SerializeField]
	private Toggle[] playerColorToggles;
	[SerializeField]
	private Image soundImage;
	[SerializeField]
	private Sprite[] soundSprites;
	[SerializeField]
	private GameObject settingHead;

	private int nowSelectColorNum;
	
	// Use this for initialization
	void Start () {
		nowSelectColorNum = MainManager.mainManager.nowSelectPlayerColor;

		for(int i = 0; i < playerColorToggles.Length; i++){
			if (i == nowSelectColorNum){
				playerColorToggles[i].isOn = true;
			}else{
				playerColorToggles[i].isOn = false;
			}
		}

		SoundSpriteUpDate();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayerColorChenge(GameObject toggle){
		int newColorNum = 0;
		// The toggle object's name must parse as an integer such as "2"; otherwise the color is
		// unchanged but ColorUpDate still runs.
		if (int.TryParse(toggle.name, out newColorNum)){
			MainManager.mainManager.UpdatePlayerColor(newColorNum);
		}

		MyGameManager.gameManager.playerManager.ColorUpDate();
	}

	public void Enable(){
		if (settingHead.activeSelf){
			settingHead.SetActive(false);
		}else{
			settingHead.SetActive(true);
		}
	}

	public void SoundChenge(){
		MainManager.mainManager.UpdateSoundOn(MainManager.mainManager.soundOn == 0 ? 1 : 0);
		SoundSpriteUpDate();
	}

	private void SoundSpriteUpDate(){
		soundImage.sprite = soundSprites[MainManager.mainManager.soundOn];
	}
}
