/*
 * Spawns tube segments ahead of the player and writes into each tube's name what that tube should
 * show. StageCreateStart must run first: it resets coin and goal state, loads the selected row
 * list and starts the StageCreate coroutine. That coroutine keeps the spawn point aheadValue past
 * the player, and TubeCreate takes each tube from the pool and hands it to one builder chosen by
 * mode. The builders step through rows made of two repeat digits, one skipped character and a tube
 * pattern, sharing createCrycleCount and createProgress. Arcade play ends in a boss wait whose
 * boss appears through BossBattleStart.
 */
using UnityEngine;
using System.Collections;

public class StageManager : MonoBehaviour {


	/// <summary>
	/// Holds the tables the builders read: stageData rows, stagePatarnData, patarnStageData,
	/// gimicPatarmData, ArcadeStageData and ArcadeEreaData.
	/// </summary>
	public StageData stageData;

	/// <summary>
	/// チューブのプレハブ
	/// </summary>
	public Tube tubePrefab;


	/// <summary>
	/// チューブの次に生成する場所
	/// </summary>
	float nextCreatePosi;
	/// <summary>
	/// プレーヤからどのくらい先まで生成するか
	/// </summary>
	[HideInInspector]
	public float aheadValue;

	/// <summary>
	/// デフォ値
	/// </summary>
	public float aheadValueDefalut = 100;
	/// <summary>
	/// 生成するチューブの長さ
	/// </summary>
	[SerializeField]
	float interval = 10;

	//今選択しているステージの番号
	public int nowStageNum;
	//今選択しているパターンステージの番号
	public int nowPatarnStageNum;
	//現在生成している区間
	int createCrycleCount;
	//現在生成している細かい区間
	int createProgress;
	//現在選択しているステージデータ
	string[] nowStageData;

	//ゴールのモノを作る目印
	bool goalFlag;

	//無限モードの処理をするやつ
	[SerializeField]
	InfiniteStageMode infiniteStageMode;
	/// <summary>
	/// 無限のパターン作るモードの処理をするやつ
	/// </summary>
	[SerializeField]
	InfinitePatarnCreateMode infinitePatarnCreateMode;
	//パターンモードのやつ
	[SerializeField]
	PatarnStageMode patarnStageMode;

	/// <summary>
	/// アーケードモードのやつ
	/// </summary>
	public ArcadeStageMode arcadeStageMode;

	/// <summary>
	/// 終点が示すボスたち
	/// </summary>
	[SerializeField]
	GameObject[] bossObjects;

	/// <summary>
	/// モードごとのレイアウト配置
	/// </summary>
	[SerializeField]
	GameObject[] modeLayoutHeads;

	/// <summary>
	/// Optional; when set in arcade mode, StageCreateStart copies its arcade stage length into
	/// arcadeStageMode.
	/// </summary>
	[SerializeField]
	StageProgressPointer stageProgressPointer;

	/// <summary>
	/// Raised by Tube each time it shows a bug for an 's' slot; nothing shown here resets it.
	/// </summary>
	public int activeBugCount;

	/// <summary>
	/// このステージでゲットしたコイン
	/// </summary>
	public int getCoin;

	/// <summary>
	/// createProgress and createCrycleCount are not reset here, only coin, goal and lookahead
	/// state.
	/// </summary>
	public void StageCreateStart()
	{
		//先読み数のデフォ値に
		aheadValue = aheadValueDefalut;

		//ゲットコイン０
		getCoin = 0;

		//ゴールフラグオフ
		goalFlag = false;

		//今選んでいるステージデータ取得
		try
		{
			// An out-of-range nowStageNum, or an out-of-range mode index on the next line, both
			// land in the catch, which falls back to stage 0.
			nowStageData = stageData.stageData[nowStageNum];
			modeLayoutHeads[MainManager.mainManager.nowMode].SetActive(true);
		}
		catch (System.IndexOutOfRangeException)
		{
			print("範囲外のステージ番号　ステージ０で実行"+nowStageNum);
			nowStageData = stageData.stageData[0];
			nowStageNum = 0;
		}

		if (MainManager.mainManager.nowMode == MainManager.Arcade_Mode)
		{
			if (stageProgressPointer)
			{
				arcadeStageMode.stageMaxLength = stageProgressPointer.arcadeStageMode.stageMaxLength;
			}

			arcadeStageMode.nowStageProgress = MainManager.mainManager.arcadeStartProgressPoint;
			// Arcade play resumes from a checkpoint: spawning continues from that checkpoint's
			// distance, and the player head is placed 5 units past it, so the first tube lands at
			// that distance plus interval.
			nextCreatePosi = arcadeStageMode.stageDistancePoint[MainManager.mainManager.arcadeStartProgressPoint];
			MyGameManager.gameManager.playerManager.headRigidbody.transform.position = Vector3.forward * (arcadeStageMode.stageDistancePoint[MainManager.mainManager.arcadeStartProgressPoint] + 5);
		}

		//チューブ生成開始
		StartCoroutine("StageCreate");
	}

	/// <summary>
	/// チューブを生成していく
	/// </summary>
	/// <returns></returns>
	IEnumerator StageCreate()
	{
		// Runs for the object's life, filling the gap up to aheadValue past the player each frame.
		// Example: player z 0, aheadValue 100, interval 10 and nextCreatePosi 0 give tubes at 10,
		// 20 ... 100 in one frame, then none until the player moves.
		while (true)
		{
			//今のプレイヤーの位置を代入
			float nowZ = MyGameManager.gameManager.playerManager.transform.position.z;
			//作るか作らないかのチェックをするためにプレイヤーからどのくらい先の位置を取る
			float checkValue = nowZ + aheadValue;

			//生成する地点が指定した地点を超えていたら
			while (nextCreatePosi < checkValue)
			{
				//次に生成する地点をずらし
				nextCreatePosi += interval;
				//チューブ生成
				TubeCreate(new Vector3(0, 0, nextCreatePosi));
			}
			yield return null;
		}
	}
	/// <summary>
	/// チューブの生成
	/// </summary>
	/// <param name="position">生成する位置</param>
	void TubeCreate(Vector3 position)
	{
		//チューブのプレハブをオブジェクトプールを使って生成
		GameObject createTube = ObjectPool.instance.GetGameObject(tubePrefab.gameObject, position, Quaternion.identity);

		//生成した場所を親に設定
		createTube.transform.parent = MyGameManager.gameManager.tubeHead;
		//角度を修正
		createTube.transform.localRotation = Quaternion.identity;

		// The first matching mode wins, in this order; tutorial tubes take their whole name from
		// playerManager. The name must be set within this call, because Tube reads it on its first
		// Update after being enabled.
		if (MyGameManager.gameManager.playerManager.tutorialing)
		{
			createTube.name = MyGameManager.gameManager.playerManager.tutorialStageData;
		}
		else if (infiniteStageMode.on)
		{
			InfiniteTubeCreate(createTube);
		}
		else if (infinitePatarnCreateMode.On)
		{
			InfinitePatarnCreate(createTube);
		}
		else if (patarnStageMode.On)
		{
			StagePatarnCreate(createTube);
		}
		else if (arcadeStageMode.On)
		{
			ArcadeModeStageCreate(createTube);
		}
		else
		{
			NormalTubeCreate(createTube);
		}
	}

	/// <summary>
	/// 通常の作成方法
	/// </summary>
	/// <param name="createTube">作るチューブ</param>
	void NormalTubeCreate(GameObject createTube)
	{
		// Each row names createTube for as many calls as its first two digits say. Example: a row
		// starting "03" names three tubes with its pattern before createProgress moves on.
		if (createProgress < nowStageData.Length)
		{

			createTube.name = nowStageData[createProgress].Substring(3);

			createCrycleCount++;

			if (int.Parse(nowStageData[createProgress].Substring(0, 2)) <= createCrycleCount)
			{
				createCrycleCount = 0;
				createProgress++;
			}
		}
		else
		{
			// Once the rows run out, the next tube gets the trailing 'g' that makes Tube show the
			// goal effect, and every later tube is blank.
			if (!goalFlag)
			{
				createTube.name = "00000000000g";
				goalFlag = true;
			}
			else
			{
				createTube.name = "00000000000";
			}

		}
	}
	/// <summary>
	/// 指定したパターン作り続けるやつ
	/// </summary>
	/// <param name="createTube"></param>
	void InfinitePatarnCreate(GameObject createTube)
	{
		// Starts from pattern 0 when nothing is loaded; later refills draw from index 1 up, never
		// 0.
		if (infinitePatarnCreateMode.nowStageData == null || infinitePatarnCreateMode.nowStageData.Length == 0)
		{
			infinitePatarnCreateMode.nowStageData = stageData.stagePatarnData[0];
		}

		//ステージデータが長さを超えていない場合
		if (infinitePatarnCreateMode.nowStageProgress < infinitePatarnCreateMode.nowStageData.Length)
		{
			createTube.name = infinitePatarnCreateMode.nowStageData[infinitePatarnCreateMode.nowStageProgress].Substring(3);

			createCrycleCount++;

			if (int.Parse(infinitePatarnCreateMode.nowStageData[infinitePatarnCreateMode.nowStageProgress].Substring(0, 2)) <= createCrycleCount)
			{
				createCrycleCount = 0;
				infinitePatarnCreateMode.nowStageProgress++;
			}
		}
		//超えてたら
		else
		{
			//ステージデータをランダムに取得
			infinitePatarnCreateMode.nowStageData = RandomRotateStageData(stageData.stagePatarnData[UnityEngine.Random.Range(1, stageData.stagePatarnData.Length)]);
			// The tube made on the refill call is blank, so a one-tube gap separates consecutive
			// patterns.
			infinitePatarnCreateMode.nowStageProgress = 0;
			createTube.name = "00000000000";
		}
	}


	/// <summary>
	/// 無限モードのチューブ生成
	/// </summary>
	/// <param name="createTube">生成するチューブ</param>
	void InfiniteTubeCreate(GameObject createTube)
	{

		// Repeats the current random row until createCrycleCount reaches infiniteCreatePrograss,
		// then draws a new row and a new repeat count of 3 to 19, since the int Range upper bound
		// is exclusive.
		createTube.name = infiniteStageMode.InfiniteNowStageData;

		createCrycleCount++;

		if (infiniteStageMode.infiniteCreatePrograss <= createCrycleCount)
		{

			createCrycleCount = 0;
			createProgress++;
			infiniteStageMode.InfiniteNowStageData = RandomStageDataReturn();
			infiniteStageMode.infiniteCreatePrograss = UnityEngine.Random.Range(3,20);
		}

	}
	/// <summary>
	/// ランダムで無限モード用ステージデータを返す
	/// ステージデータのナンバリングはセンターが右下
	/// </summary>
	/// <returns></returns>
	string RandomStageDataReturn()
	{
		// Builds an 11-character row: slot 6 is always '0', and each other slot is '0' with 85%
		// chance, otherwise '1' or '2'.
		string returnData = string.Empty;

		for (int i = 0; i < 11; i++)
		{
			if (i == 6 || UnityEngine.Random.value < 0.85f)
			{
				returnData += "0";
			}
			else
			{
				returnData += UnityEngine.Random.Range(1, 1+2).ToString();
			}
		}

		return returnData;
	}

	/// <summary>
	/// ステージ作成モードのチューブ生成
	/// </summary>
	/// <param name="createTube"></param>
	void StagePatarnCreate(GameObject createTube)
	{
		// Same row stepping as InfinitePatarnCreate, but a finished pattern is replaced from the
		// current area of patarnStageData[nowPatarnStageNum]. The area advances at most one step
		// per finished pattern, and only once the player's z passes that area's distance. Its
		// progressData entry picks a gimic group, and one random pattern number from that group's
		// list is loaded and rotated.
		if (patarnStageMode.nowStageData == null || patarnStageMode.nowStageData.Length == 0)
		{
			patarnStageMode.nowStageData = stageData.stagePatarnData[0];
		}

		//ステージデータが長さを超えていない場合
		if (patarnStageMode.nowStageProgress < patarnStageMode.nowStageData.Length)
		{
			createTube.name = patarnStageMode.nowStageData[patarnStageMode.nowStageProgress].Substring(3);

			createCrycleCount++;

			if (int.Parse(patarnStageMode.nowStageData[patarnStageMode.nowStageProgress].Substring(0, 2)) <= createCrycleCount)
			{
				createCrycleCount = 0;
				patarnStageMode.nowStageProgress++;
			}
		}
		//超えてたら
		else
		{
			//区間を先に進めるのに使えるデータがあるかどうか
			if (patarnStageMode.nowEreaProgress < stageData.patarnStageData[nowPatarnStageNum].progressData.Length)
			{
				//現在地が今の区画の距離を超えていたら
				if (MyGameManager.gameManager.playerManager.transform.position.z >
					stageData.patarnStageData[nowPatarnStageNum].distance[patarnStageMode.nowEreaProgress])
				{
					//次の区間に
					patarnStageMode.nowEreaProgress++;
				}

				//進めたときに使えるデータがあるかどうか
				if (patarnStageMode.nowEreaProgress < stageData.patarnStageData[nowPatarnStageNum].progressData.Length)
				{
					//区画配列に設定されているパターン一覧から取り出す
					int nowgimicNum = stageData.patarnStageData[nowPatarnStageNum].progressData[patarnStageMode.nowEreaProgress];


					//ギミック配列に設定されているパターン一覧を取り出す
					int[] nowGimicRandomPatarnNumberData = stageData.gimicPatarmData[nowgimicNum];
					//パターンの中からランダムでデータを取り出す
					string[] nowStageData= stageData.stagePatarnData[nowGimicRandomPatarnNumberData[Random.Range(0,nowGimicRandomPatarnNumberData.Length)]];
					//そのステージデータにランダムに回す処理
					patarnStageMode.nowStageData = RandomRotateStageData(nowStageData);

					// As in the infinite pattern mode, the refill call yields a blank tube and the
					// new pattern starts on the next call.
					patarnStageMode.nowStageProgress = 0;
					createTube.name = "00000000000";
				}
				//使えるデータがなければ
				else
				{
					//ボスが来る
					Debug.Log("boss");
					// With no areas left, every tube is blank; this branch only logs.
					createTube.name = "00000000000";
				}
			}
			else
			{
				createTube.name = "00000000000";
			}

		}
	}
	/// <summary>
	/// アーケードモードのステージ生成
	/// </summary>
	/// <param name="createTube"></param>
	void ArcadeModeStageCreate(GameObject createTube)
	{

		// While waiting for the boss every tube is blank, except for one goal tube the first time
		// clear is seen set; clear is reset so the goal appears once per clear.
		if (arcadeStageMode.bossWait)
		{
			if (arcadeStageMode.clear)
			{
				arcadeStageMode.clear = false;
				createTube.name = "00000000000g";
			}
			else
			{
				createTube.name = "00000000000";
			}
		}
		else
		{
			// Reached when the checkpoint start is already at or past the stage's last area, so
			// the boss sequence starts at once.
			if (!arcadeStageMode.bossWait && arcadeStageMode.nowStageProgress >= stageData.ArcadeStageData[MainManager.mainManager.arcadeStageNum].Length)
			{
				arcadeStageMode.bossWait = true;
				createTube.name = "00000000000";
				// The boss becomes active 5 seconds later through BossBattleStart, and the warning
				// image slides to local y 930 after a 4 second delay.
				Invoke("BossBattleStart",5f);
				MyGameManager.gameManager.layoutManager.warningImage.enabled = true;
				iTween.MoveTo(MyGameManager.gameManager.layoutManager.warningImage.gameObject, iTween.Hash("y", 930, "delay", 4f,"islocal",true));
			}
			else
			{
				// ArcadeStageData lists area numbers per arcade stage; ArcadeEreaData lists, per
				// area, indexes into stageData.stageData that are played in order.
				int nowEreaNum = stageData.ArcadeStageData[MainManager.mainManager.arcadeStageNum][arcadeStageMode.nowStageProgress];

				if (arcadeStageMode.nowStageData == null || arcadeStageMode.nowStageData.Length == 0)
				{
					arcadeStageMode.nowStageData = stageData.stageData[stageData.ArcadeEreaData[nowEreaNum][arcadeStageMode.nowEreaProgress]];
				}

				if (createProgress < arcadeStageMode.nowStageData.Length)
				{
					createTube.name = arcadeStageMode.nowStageData[createProgress].Substring(3);
					// Appends 'f' to the first and to the last tube of each row's run, which makes
					// Tube show bugs on its 's' slots. Example: a row repeating 3 times gives
					// name+"f", name, name+"f"; a row repeating once gives name+"ff".
					if (createCrycleCount == 0)
					{
						createTube.name += "f";
					}
					createCrycleCount++;

					if (int.Parse(arcadeStageMode.nowStageData[createProgress].Substring(0, 2)) <= createCrycleCount)
					{
						createTube.name += "f";
						createCrycleCount = 0;
						createProgress++;
					}
				}
				else
				{
					// Finishing a row list moves to the area's next list; finishing the area wraps
					// to list 0 of the next area and marks this tube with 'e' for the area-point
					// effect.
					arcadeStageMode.nowEreaProgress++;

					if (stageData.ArcadeEreaData[nowEreaNum].Length <= arcadeStageMode.nowEreaProgress)
					{
						arcadeStageMode.nowEreaProgress = 0;

						arcadeStageMode.nowStageProgress++;

						if (stageData.ArcadeStageData[MainManager.mainManager.arcadeStageNum].Length <= arcadeStageMode.nowStageProgress)
						{
							arcadeStageMode.bossWait = true;
							createTube.name   = "00000000000";
							Invoke("BossBattleStart", 5f);
							MyGameManager.gameManager.layoutManager.warningImage.enabled = true;
							iTween.MoveTo(MyGameManager.gameManager.layoutManager.warningImage.gameObject, iTween.Hash("y", 930, "delay", 4f, "islocal", true));
							return;
						}
						else
						{
							createTube.name = "00000000000e";
						}
					}

					// Loads the list for the new position, and createProgress restarts so the next
					// call names that list's first row.
					nowEreaNum = stageData.ArcadeStageData[MainManager.mainManager.arcadeStageNum][arcadeStageMode.nowStageProgress];
					arcadeStageMode.nowStageData = stageData.stageData[stageData.ArcadeEreaData[nowEreaNum][arcadeStageMode.nowEreaProgress]];

					createProgress = 0;
				}
			}
		}
	}

	/// <summary>
	/// Runs 5 seconds after the stage data ends; bossObjects is indexed by arcadeStageNum, so it
	/// needs one entry per arcade stage.
	/// </summary>
	void BossBattleStart()
	{
		arcadeStageMode.bossBattle = true;
		bossObjects[MainManager.mainManager.arcadeStageNum].SetActive(true);
	}

	/// <summary>
	/// コイン獲得処理
	/// </summary>
	/// <param name="plus">プラスされる量</param>
	public void CoinPlus(int plus)
	{

		// Keeps the running total for this stage and redraws the coin text with it.
		getCoin += plus;
		MyGameManager.gameManager.layoutManager.CoinTextWrite(getCoin);
	}

	/// <summary>
	/// ステージデータをランダムに回す処理
	/// </summary>
	/// <param name="data"></param>
	/// <returns></returns>
	string[] RandomRotateStageData(string[] data)
	{

		// The shift is 0 to 11, so each entry needs at least 11 characters after its
		// three-character prefix. A shift of 2 moves the first two slots to the end.
		int rotateNumber = Random.Range(0,12);
		print(rotateNumber);

		// Rotates each 11-character pattern left by the shift and keeps the three-character
		// prefix. Example: shift 2 turns "02,00120000000" into "02,12000000000". The passed
		// array's entries are overwritten and that same array is returned, so the source pattern
		// in stageData keeps the rotation for later draws.
		for (int i = 0; i < data.Length; i++)
		{

			string percent = data[i].Substring(0, 3);

			string prefixStageData = data[i].Substring(3);

			string saveStageData = prefixStageData.Substring(0, rotateNumber);
			string restStageData = prefixStageData.Substring(rotateNumber);

			data[i] = percent + restStageData + saveStageData;
		}

		return data;
	}
}
