/*
 * Runs the player unit through the tube: FixedUpdate pushes the head rigidbody forward at speed,
 * while Update eases the head's roll toward an angle that RotateTubeHead shifts by direction * 15
 * degrees per call. PlayerStart must be called first; it captures defaultSpeed, sets up the
 * tutorial or the oil drain, and after an optional countdown StartStage sets moveStart, which
 * gates both movement and turning. Trigger tags dispatch to death, falls, boosts, narrowing,
 * coins, mist and the goal, and several named coroutines change speed or stage values for a while
 * before restoring them. Death and running out of oil set dead, and GameOverWaiting then waits for
 * forward motion to stop before reporting game over.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using LitJson;

public class PlayerManager : UnitManager {
	public bool moveStart;
	public Rigidbody headRigidbody;
	public Rigidbody playerRigidbody;
	[SerializeField]
	private Transform playerHeadTransform;
	[SerializeField]
	private GameObject playerObjectTop;
	[SerializeField]
	private float speed;
	public float rotateScale;
	[SerializeField]
	private float gravityScale;
	[SerializeField]
	private Transform playerBallTrans;
	[SerializeField]
	private GameObject deathEffect;
	[SerializeField]
	private MeshRenderer ballMesh;
	[SerializeField]
	private Material[] ballColorMaterials;
	[SerializeField]
	private ParticleSystem jetParticle;
	[SerializeField]
	private ParticleSystem coinGetParticle;
	[SerializeField]
	private ParticleSystem barstParticle;
	[SerializeField]
	private GameObject playerBallObje;
	/// <summary>
	/// Each entry whose bulletCreate is true gets its own firing loop when StartStage runs.
	/// </summary>
	public BulletInfo[] bulletInfo;
	public bool shadowMode;
	public int subWeaponAttackPoint;
	[SerializeField]
	private float defaultSpeed;
	private Quaternion toRotate;

	//死亡かどうかのフラグ移動の制限にも使う
	public bool dead;

	/// <summary>
	/// After death FixedUpdate lerps forward speed to zero by this value, which grows by 0.01 per
	/// physics step, so speed reaches zero after about 100 steps.
	/// </summary>
	private float deadTime;
	private float nowAngleScale;
	/// <summary>
	/// Target ball tilt: RotateTubeHead sets it to the turn direction and RotateEnd sets it back to
	/// 0, and Update eases nowAngleScale toward it.
	/// </summary>
	private float toAngleScale;
	/// <summary>
	/// Called with each accepted turn direction; only the tutorial step handlers subscribe, and
	/// each removes itself once its step is passed.
	/// </summary>
	private Action<float> rotateAction;
	private Action CoinGetAction;
	private bool tutorialItemFalg;
	public bool tutorialing;

	[SerializeField]
	private TutorialItems tutorialItams;

	[SerializeField]
	private StageCountDownTop stageCountDownTop;
	[SerializeField]
	private Slider HPSlider;
	[SerializeField]
	private Slider OilValueSlider;
	[HideInInspector]
	public int startTimeOilValue;
	public Slider stageProgressSlider;
	[HideInInspector]
	public int damegedCount;

	[HideInInspector]
	public float startZPosi;

	[SerializeField]
	private float tubeHeadLerpZ;
	/// <summary>
	/// Rate of the last boost started, so a repeated pad of the same kind during a running boost
	/// does not replay its sound.
	/// </summary>
	private float backBoostingRate;
	private bool boosting;
	private bool barsting;
	private bool mutekiF;
	private float roteTime;
	private float roteTimeMax = 0.7f;



	public string tutorialStageData;
    
    /// <summary>
    /// Only in GameScene are mode-specific parts set up: Stage_Mode runs the tutorial once, when
    /// the TutorialFlag pref is 0 and either stage number is 0, storing 1 at once so it does not
    /// repeat even if the run ends early; every other mode starts the oil drain and applies
    /// playerStatus[nowSelectMathinNum]. With a countdown object the stage starts after about three
    /// seconds, otherwise immediately.
    /// </summary>
    public void PlayerStart() {
        // Boost and Barst aim at multiples of this value and restore speed to it when they end.
        defaultSpeed = speed;
        ColorUpDate();

        if (Application.loadedLevelName == "GameScene"){
            if (MainManager.mainManager.nowMode == MainManager.Stage_Mode){
                if (PlayerPrefs.GetInt("TutorialFlag") == 0){
                    if (MainManager.mainManager.nowStageNum == 0 || MainManager.mainManager.arcadeStageNum == 0){
                        StartCoroutine(Tutorial());
                        PlayerPrefs.SetInt("TutorialFlag", 1);
                    }
                }
            }else{
                startTimeOilValue = MainManager.mainManager.oilValue;
                if (startTimeOilValue <= 0) { OilValueSlider.value = 0f; }
                StartCoroutine(OilUse());
                PlayerStatusManager.instance.playerStatus[MainManager.mainManager.nowSelectMathinNum].StatusSet(this);
            }
        }

		if (stageCountDownTop){		
			StartCoroutine(StartCountDown());
		}else{
			StartStage();
		}
	}

	/// <summary>
	/// Starts a firing loop per enabled bulletInfo and slides playerObjectTop to local z 0 over one
	/// second; setting moveStart unblocks FixedUpdate, turning and the oil drain, and startZPosi
	/// records where the run began.
	/// </summary>
	private void StartStage(){
		if (bulletInfo.Length > 0){
			for (int i = 0; i < bulletInfo.Length; i++){
				if (bulletInfo[i].bulletCreate == true){
					StartCoroutine(BulletCreate(bulletInfo[i]));
				}
			}
		}
		if (playerObjectTop){
			iTween.MoveTo(playerObjectTop, iTween.Hash("z", 0, "islocal", true, "time", 1.0f, "easetype", iTween.EaseType.easeOutSine));
		}
		moveStart = true;
		startZPosi = transform.position.z;
	}
	
	/// <summary>
	/// The whole velocity is overwritten each step, so any x and y motion of the head is cancelled.
	/// After death speed has already been cut to a tenth by DeathSlowMotion and is then lerped to
	/// zero: speed 20 becomes 2, then 1 when deadTime reaches 0.5.
	/// </summary>
	void FixedUpdate () {
		if (!moveStart){ return; }
		//移動制限
		if (!dead){
			headRigidbody.velocity = new Vector3(0, 0, speed);
		}else{
			headRigidbody.velocity = new Vector3(0, 0, Mathf.Lerp(speed, 0, deadTime));
			deadTime += 0.01f; 
		}

		if (MainManager.mainManager.nowMode == MainManager.Arcade_Mode){
			if (stageProgressSlider){
				// Progress fraction of the run, e.g. z 250 with stageMaxLength 1000 gives 0.25.
				stageProgressSlider.value = transform.position.z / MyGameManager.gameManager.stageManager.arcadeStageMode.stageMaxLength;
			}
		}

	}

	/// <summary>
	/// LerpAngle moves the head's roll a deltaTime fraction of the way toward tubeHeadLerpZ each
	/// frame, taking the shortest way around, so at deltaTime 0.02 a 30-degree gap closes by 0.6
	/// degrees. The ball tilt is eased the same way and shown as a fixed 3-degree x tilt plus a z
	/// of nowAngleScale * rotateScale * 2.
	/// </summary>
	void Update(){
		float localPlayerRotateZ = playerHeadTransform.rotation.eulerAngles.z;
		float lerpZ =  Mathf.LerpAngle(localPlayerRotateZ, tubeHeadLerpZ, Time.deltaTime);
		
		playerHeadTransform.transform.eulerAngles = new Vector3(0, 0, lerpZ);
		


		nowAngleScale = Mathf.LerpAngle(nowAngleScale, toAngleScale, Time.deltaTime);

		playerBallObje.transform.localRotation = Quaternion.Euler(new Vector3(3, 0, nowAngleScale * rotateScale * 2));
	}

	public void ColorUpDate(){
	}

	/// <summary>
	/// Ignored after death or before moveStart. Each call shifts the target roll by direction * 15
	/// degrees, so three calls with 1 aim 45 degrees further; the target is not wrapped.
	/// </summary>
	public void RotateTubeHead(float direction){
        if (dead){
            return;
        }
		if(!moveStart){return;}
		tubeHeadLerpZ += direction * 15f;
		toAngleScale = direction;

		if (rotateAction != null){
			rotateAction(direction);
		}

	}

	public void RotateEnd(){
		toAngleScale = 0f;
	}

	/// <summary>
	/// A Wall hit kills the player unless shadowMode or the debug muteki flag is on; making
	/// playerRigidbody kinematic then stops physics from moving it.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		
        if (dead){
            return;
        }

		if (collision.collider.tag == "Wall"){
			if (shadowMode){return;}
            if (MyGameManager.gameManager.debugManager.muteki == false){
                Death();
				playerRigidbody.isKinematic = true;
            }
		}

	}

	/// <summary>
	/// Fires every bulletInterval seconds until death, checking dead again after each wait so no
	/// volley goes out after dying. Per spawn point it emits 3 particles, plays seId at 0.6 volume
	/// unless seId is negative, takes a pooled bullet with the player's rotation, optionally
	/// parents it at the spawn point, and gives it AttackPoint.
	/// </summary>
	IEnumerator BulletCreate(BulletInfo bulletInfo){
		while(!dead){
			yield return new WaitForSeconds(bulletInfo.bulletInterval);
			if (dead){yield break;}
			for(int i = 0; i < bulletInfo.bulletCreatePosi.Length; i++){
                bulletInfo.bulletCreatePosi[i].Emit(3);
				if (bulletInfo.seId >= 0){SoundManager.soundManager.SEPlay(bulletInfo.seId, 0.6f);}
				GameObject cre = ObjectPool.instance.GetGameObject(bulletInfo.bulletPrefab, bulletInfo.bulletCreatePosi[i].transform.position, transform.rotation);
				if (bulletInfo.setParent){
					cre.transform.SetParent(bulletInfo.bulletCreatePosi[i].transform);
					cre.transform.localPosition = Vector3.zero;
				}
				cre.GetComponent<Bullet>().point = AttackPoint;
			}
		}
	}

	//障害物衝突時の処理
	void OnTriggerEnter(Collider collider) {
		if (dead){return;}
		//壁
		if (collider.tag == "Wall"){
			if (MyGameManager.gameManager.debugManager.muteki){return;}
			if (shadowMode){return;}
            Death();
			// A wall hit counts toward damegedCount besides killing; Damage adds to the same
			// counter.
			damegedCount++;
		}else if (collider.tag == "Fall"){
			if (MyGameManager.gameManager.debugManager.muteki){return;}
			if (shadowMode){return;}
			// Started by name so StopCoroutine can stop a running Fall; a second Fall trigger
			// restarts the check from its beginning.
			StopCoroutine("Fall");
			StartCoroutine("Fall");
		//加速
		}else if (collider.tag == "Boost"){
			BoostStart(1.5f);
		}else if (collider.tag == "DecelerationBoost"){
			BoostStart(0.5f);
		//隙間
		}else if (collider.tag == "Narrow"){
			if (shadowMode){return;}
			NarrowStart();
		}else if (collider.tag == "Coin"){
			if (shadowMode){return;}
			GetCoin(1);
			collider.gameObject.SetActive(false);
			if (CoinGetAction != null){
				CoinGetAction();
			}
			SoundManager.soundManager.SEPlay(3);
		}else if (collider.tag == "UpperMist"){
			if (shadowMode){return;}
			UpperMistStart();
		}else if (collider.tag == "Goal"){
			if (shadowMode){return;}
			Debug.Log("player " + this.transform.position);
			GoalIn();
		}else if (collider.tag == "EreaPoint"){
			if (Application.loadedLevelName != "GameScene"){return;}
			if (!moveStart){return;}
			SoundManager.soundManager.SEPlay(2);
			// The label is one-based: nowStageProgress 0 shows "Area 1". With shadowMode on, only
			// this and the two boost tags still act.
			MyGameManager.gameManager.layoutManager.EreaPointTextWrite("Area " + (MyGameManager.gameManager.stageManager.arcadeStageMode.nowStageProgress + 1).ToString());
		}
	}

	/// <summary>
	/// Ignored during Barst. The sound plays only when no boost is running or the rate changed, 4
	/// for a speed-up and 5 for a slow-down, but the Boost coroutine is always restarted, resetting
	/// its one-second timer.
	/// </summary>
	private void BoostStart(float speedUpRate){
		if (barsting){return;}

		if (!boosting || speedUpRate != backBoostingRate){
			backBoostingRate = speedUpRate;
			if (speedUpRate > 1.0f){
				SoundManager.soundManager.SEPlay(4);
			}else{
				SoundManager.soundManager.SEPlay(5);
			}
		}
		

		StopCoroutine("Boost");
		StartCoroutine("Boost", speedUpRate);
	}

	/// <summary>
	/// Lerps speed toward defaultSpeed * speedUpRate with a growing factor time / timeMax, so it
	/// reaches the target by one second; defaultSpeed 20 and rate 0.5 aim at 10. Speed then snaps
	/// back to defaultSpeed and the jet size to 1.
	/// </summary>
	private IEnumerator Boost(float speedUpRate){
		float time = 0;
		float timeMax = 1f;

		float boostSpeed = defaultSpeed * speedUpRate;

		boosting = true;
		if (speedUpRate > 1.0f){
			jetParticle.startSize = 1.3f;
		}else{
			jetParticle.startSize = 0.7f;
		}
		while (time <= timeMax){
			time += Time.deltaTime;
			speed = Mathf.Lerp(speed, boostSpeed, time / timeMax);
			yield return null;
		}

		jetParticle.startSize = 1.0f;
		speed = defaultSpeed;

		boosting = false;
	}

	/// <summary>
	/// Restarting resets the 12-second window instead of running two at once.
	/// </summary>
	private void NarrowStart(){
		StopCoroutine("Narrowing");
		StartCoroutine("Narrowing", 80);
	}

	/// <summary>
	/// Sets the stage manager's aheadValue to the passed value, 80 from NarrowStart, for 12
	/// seconds, then restores aheadValueDefalut.
	/// </summary>
	private IEnumerator Narrowing(int setAheadValue){
		float timeMax = 12f;

		MyGameManager.gameManager.stageManager.aheadValue = setAheadValue;

		yield return new WaitForSeconds(timeMax);

		MyGameManager.gameManager.stageManager.aheadValue = MyGameManager.gameManager.stageManager.aheadValueDefalut;
	}

	private void GetCoin(int plus){
		coinGetParticle.Emit(5);
		MyGameManager.gameManager.stageManager.CoinPlus(plus);
	}

	private void UpperMistStart(){
		StopCoroutine("UpperMisting");
		StartCoroutine("UpperMisting");
	}

	/// <summary>
	/// Shows the mist image fully opaque for the first 3 seconds, then fades its alpha to 0 over
	/// the next 3: at 4.5 seconds alpha is 0.5. A new mist trigger restarts it from opaque.
	/// </summary>
	private IEnumerator UpperMisting(){
		float time = 0;
		float timeMax = 6;
		Image upperMist = MyGameManager.gameManager.layoutManager.upperMistImage;
		upperMist.color = new Color(1f, 1f, 1f, 1f);
		Color first = upperMist.color;
		Color endColor = new Color(1f, 1f, 1f, 0f);

		while (true){
			time += Time.deltaTime;

			if (time > timeMax/2){
				upperMist.color = Color.Lerp (first, endColor, (time - timeMax/2) / (timeMax/2));
			}

			if (time > timeMax){
				break;
			}

			yield return null;
		}

		upperMist.color = endColor;
	}

	/// <summary>
	/// Refused after death; otherwise notifies the layout and restarts Barst from its beginning.
	/// </summary>
	public void BarstStart(){
        if (dead){
            return;
        }

		MyGameManager.gameManager.layoutManager.BarstUse();

		StopCoroutine("Barst");
		StartCoroutine("Barst");
	}

	/// <summary>
	/// For 4 seconds speed is lerped toward 1.5 times defaultSpeed, then restored to defaultSpeed.
	/// Each start also refills 30 oil capped at startTimeOilValue, so 85 of 100 becomes 100, not
	/// 115. While barsting, BoostStart is ignored.
	/// </summary>
	private IEnumerator Barst(){
		// A restart keeps the muteki saved by the run it cut short, which had already set it on.
		if (!barsting){ mutekiF = MyGameManager.gameManager.debugManager.muteki; }
		barsting = true;
		float time = 0;
		float timeMax = 4f;

		//壊れない用にする
		float barstSpeed = defaultSpeed * 1.5f;

		jetParticle.startSize = 1.5f;
		//ここでむてきつイートをTrueにする
		// Barst borrows the debug muteki flag for invulnerability. The old value is saved so a
		// muteki that was already on stays on.
		MyGameManager.gameManager.debugManager.muteki = true;

		barstParticle.Play();

		MainManager.mainManager.oilValue += 30;
		if (MainManager.mainManager.oilValue > startTimeOilValue){ MainManager.mainManager.oilValue = startTimeOilValue; }

		while (time <= timeMax){
			time += Time.deltaTime;
			speed = Mathf.Lerp(speed, barstSpeed, time / timeMax);
			yield return null;
		}

		//ここでむてきつイートをFalseにする
		if (mutekiF == false){
			MyGameManager.gameManager.debugManager.muteki = false;
		}
		jetParticle.startSize = 1.0f;

		speed = defaultSpeed;

		barstParticle.Stop();
		barsting = false;
	}

	/// <summary>
	/// Unlocks playerRigidbody and, every 0.2 seconds for about one second, sets its velocity to
	/// this object's offset from the head while keeping the head at speed. If that distance passes
	/// 7 units the player dies and game over follows 0.3 seconds later; if the check ends with the
	/// player alive, the object tweens back to local origin over 0.5 seconds.
	/// </summary>
	private IEnumerator Fall(){
		float time = 0;
		float stayTime = 0.2f;

		playerRigidbody.isKinematic = false;

		while(true){
			playerRigidbody.velocity = (transform.position - playerHeadTransform.position);
			headRigidbody.velocity = new Vector3(0, 0, speed);
			yield return new WaitForSeconds(stayTime);
			time += stayTime;
			if (time > 1f){
				break;
			}
			float dist = Vector3.Distance(transform.position, playerHeadTransform.position);
			if (dist > 7f){
				//ゲームオーバー処理
				if (!dead){
					Death();
					yield return new WaitForSeconds(0.3f);
					GameOverStart();
				}
				break;
			}
		}

		if(!dead){
			iTween.MoveTo(gameObject, iTween.Hash("x", 0, "y", 0, "z",0, "islocal", true, "time", 0.5f));
		}
	}
	
	/// <summary>
	/// Does nothing while the debug muteki flag is on. A surviving hit shows HP / HPMax on the
	/// slider, e.g. 30 of 100 as 0.3, and re-arms a 3-second hide timer, so repeated hits keep it
	/// visible. The counter rises on fatal hits too.
	/// </summary>
	public override void Damage (int point){
        if (MyGameManager.gameManager.debugManager.muteki){return;}
		Debug.Log("pointP " + point);
		base.Damage(point);
		if (!dead){
			HPSlider.value = (float)HP / HPMax;
			HPSlider.gameObject.SetActive(true);
			CancelInvoke("HPSliderOff");
			Invoke("HPSliderOff", 3.0f);
		}
		damegedCount++;
	}

	private void HPSliderOff(){
		HPSlider.gameObject.SetActive(false);
	}

	
	/// <summary>
	/// Shows the death effect, hides the ball, plays sound 1 and sets dead; the slowdown and the
	/// wait for a stop then lead to game over.
	/// </summary>
	public override void Death (){
        //ゲームオーバー処理をしに行く
        
        //エフェクトだす

        Instantiate(deathEffect, transform.position, Quaternion.identity);
        playerBallObje.SetActive(false);

		SoundManager.soundManager.SEPlay(1);

		dead = true;

		StartCoroutine(DeathSlowMotion());
		StartCoroutine(GameOverWaiting());



	}

	/// <summary>
	/// Runs once: a tenth of the current speed becomes the starting point of FixedUpdate's lerp to
	/// zero.
	/// </summary>
	private IEnumerator DeathSlowMotion(){
		speed = speed/10;
		yield return null;
	}

	/// <summary>
	/// Polls each frame; once the head's forward velocity is zero or less it waits two frames
	/// before starting game over.
	/// </summary>
	private IEnumerator GameOverWaiting(){
		// Ends once game over has started, here or by a fall.
		while (!headRigidbody.isKinematic){
			if (headRigidbody.velocity.z <= 0){
				yield return null;
				yield return null;
				GameOverStart();
			}
			yield return null;
		}
	}

	/// <summary>
	/// Making the head kinematic also ends any GameOverWaiting loop, which runs only while the head
	/// is not kinematic.
	/// </summary>
	private void GameOverStart(){
		playerRigidbody.isKinematic = true;
		headRigidbody.isKinematic = true;
		MyGameManager.gameManager.GameOver();
	}

	private void GoalIn(){
		MyGameManager.gameManager.GoalEffectStart();
	}

	/// <summary>
	/// Waits for moveStart, then removes one unit of oil every 0.4 seconds, so 100 oil lasts about
	/// 40 seconds. At zero, unless muteki is on, it empties the gauge, stops the jet and sets dead
	/// without Death's effects, waits for the stop to reach game over, and shows the no-oil text,
	/// shrinking it after 2 seconds.
	/// </summary>
	private IEnumerator OilUse(){
		while(!moveStart){yield return null;}
		while(!dead){
			yield return new WaitForSeconds(0.4f);
			MainManager.mainManager.oilValue--;
			OilValueSlider.value = (float)MainManager.mainManager.oilValue/startTimeOilValue;
			if (MainManager.mainManager.oilValue <= 0){
                if (MyGameManager.gameManager.debugManager.muteki == false){
                    jetParticle.Stop();
                    OilValueSlider.value = 0;
                    MainManager.mainManager.oilValue = 0;
                    dead = true;
                    StartCoroutine(GameOverWaiting());
                    MyGameManager.gameManager.layoutManager.notOilTextObject.SetActive(true);
                    iTween.ScaleTo(MyGameManager.gameManager.layoutManager.notOilTextObject, iTween.Hash("y", 0, "delay", 2f, "islocal", true));
                    yield break;
                }
			}
		}

	}

	/// <summary>
	/// Sets the progress slider once, since FixedUpdate updates it only after moveStart, then calls
	/// CountDown with 0, 1 and 2 a second apart and starts the stage, about three seconds in all.
	/// </summary>
	private IEnumerator StartCountDown(){
		yield return null;
		if (MainManager.mainManager.nowMode == MainManager.Arcade_Mode){
			if (stageProgressSlider){
				stageProgressSlider.value = transform.position.z / MyGameManager.gameManager.stageManager.arcadeStageMode.stageMaxLength;
			}
		}

		yield return new WaitForSeconds(1);
		stageCountDownTop.CountDown(0);
		yield return new WaitForSeconds(1);
		stageCountDownTop.CountDown(1);
		yield return new WaitForSeconds(1);
		stageCountDownTop.CountDown(2);

		StartStage();
	}

	/// <summary>
	/// Exits at once without tutorialItams. Steps trigger at z 100, 300 and 350; each shows its
	/// item, subscribes a handler and waits until that handler clears tutorialItemFalg: holding
	/// right, then holding left, then collecting coins while tutorialStageData is switched. If the
	/// player is dead when a step is reached the tutorial stops. After the last step it waits until
	/// z passes that step's end by aheadValue + 50, then zeroes the stage coin count.
	/// </summary>
	private IEnumerator Tutorial(){
		if (!tutorialItams){yield break;}

		float[] itemPosi = new float[3]{100, 300, 350};
		int nowTutorialCount = 0;

		tutorialing = true;
		
		tutorialStageData = "000000000000";

		while (true){

			Vector3 player = transform.position;
			if (player.z >= itemPosi[nowTutorialCount]){
                if (dead){yield break;}

				//チュートリアルを実行
				tutorialItams.items[nowTutorialCount].SetActive(true);
				tutorialItemFalg = true;

				roteTime = 0f;

				if (nowTutorialCount == 0){
					rotateAction += RightTouch;
				}else if(nowTutorialCount == 1){
					rotateAction += LeftTouch;
				}else if(nowTutorialCount == 2){
					tutorialStageData = "ssssssssssss";
					CoinGetAction += CoinGetCounter;
				}

				while (tutorialItemFalg){
					yield return null;
				}
				Vector3 endPosi = transform.position;
				tutorialItams.items[nowTutorialCount].SetActive(false);
				

				nowTutorialCount++;
				if (nowTutorialCount >= itemPosi.Length){
					tutorialing = false;
					while (transform.position.z < endPosi.z + 
						MyGameManager.gameManager.stageManager.aheadValue + 50
						){
						yield return null;
					}
					
					MyGameManager.gameManager.stageManager.getCoin = 0;
					GetCoin(0);
					yield break;
				}
				yield return null;
			}
			yield return null;
		}
	}

	/// <summary>
	/// Adds deltaTime per left-turn call, not per second held; more than 0.7 in total passes the
	/// step, e.g. 36 calls at 0.02 give 0.72. RightTouch works the same way for right turns.
	/// </summary>
	private void LeftTouch(float direction){
		if (direction < 0){
			roteTime += Time.deltaTime;
			if (roteTime > roteTimeMax){
				tutorialItemFalg = false;
				rotateAction -= LeftTouch;
			}
		}
	}

	private void RightTouch(float direction){
		if (direction > 0){
			roteTime += Time.deltaTime;

			if (roteTime > roteTimeMax){
				tutorialItemFalg = false;
				rotateAction -= RightTouch;
			}
		}
	}

	private void SomeTouch(float direction){	
		tutorialItemFalg = false;
		rotateAction -= SomeTouch;
	}

	/// <summary>
	/// Passes the coin step once stageManager.getCoin is above 30, then unsubscribes itself.
	/// </summary>
	private void CoinGetCounter(){
		if (MyGameManager.gameManager.stageManager.getCoin > 30){
			tutorialItemFalg = false;
			CoinGetAction -= CoinGetCounter;
		}
	}

    
}

[Serializable]
public class BulletInfo{
	public bool bulletCreate;
	public ParticleSystem[] bulletCreatePosi;
	public GameObject bulletPrefab;
	public float bulletInterval;
	public bool setParent;
	public int seId;
}
