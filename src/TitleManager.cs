using UnityEngine;

/// <summary>
/// Title-screen button handlers. Mode starts and menu actions are forwarded to MainManager.
/// </summary>
public class TitleManager : MonoBehaviour {

	/// <summary>
	/// タップしてはじめるよTEXT
	/// </summary>
	[SerializeField]
	GameObject startTapText;

	// Use this for initialization
	void Start () {

		SoundManager.soundManager.BGMPlay(true,0);

	}
	
	// Update is called once per frame
	void Update () {

	}

	public void Test()
	{
		Debug.Log("ssdfsdfsd");
	}


	public void StageModeStart()
	{
		MainManager.mainManager.StageModeStart();
	}

	public void ArcadeModeStart()
	{
		MainManager.mainManager.ArcadeModeStart();
	}

	public void Plus()
	{
		MainManager.mainManager.Plus();
	}

	public void Rate()
	{
		MainManager.mainManager.Rate();
	}
	public void Help()
	{
	}
	public void Setting()
	{
	}
	/// <summary>
	/// 押された時の効果音
	/// </summary>
	public void PushSoundPlay()
	{
		SoundManager.soundManager.SEPlay(0);
	}


	/// <summary>
	/// BGM開始
	/// </summary>
	public void StartBGM()
	{
		// Music restarts only when sound is switched on.
		if (SoundManager.soundManager.playSound)
		{
			SoundManager.soundManager.BGMPlay(0);
		}
	}


}
