/*
 * Configures a pooled tube segment from its GameObject name the first time it updates after being
 * enabled. DefaultSet restores each child's gimics to the prefab's positions and scales, with only
 * the first gimic shown. Each name character at index i then switches gimics on tubeChildren[i] or
 * a center effect. Wall gimics wait in WakeUpWall until the player is within range and then
 * animate with iTween, and DestroyCheck hides the tube once the player is more than 20 units past
 * it.
 */
using UnityEngine;
using System.Collections;

public class Tube : MonoBehaviour {

	/// <summary>
	/// すべての子供を含めたチューブの配列
	/// </summary>
	[SerializeField]
	TubeChildren[] tubeChildren;

	/// <summary>
	/// 中央の格子状の飾りの配列
	/// </summary>
	[SerializeField]
	GameObject[] centerEffects;

	//初回の頭出しをする為のフラグ
	bool firstUpDateFlag;

	/// <summary>
	/// チューブを削除する距離
	/// </summary>
	float destroyDistance = 20;

	/// <summary>
	/// 尻尾のパーティクルを出力する施行確率
	/// </summary>
	[SerializeField]
	int tailParticleParcent=1;


	/// <summary>
	/// Signature of the wall actions that WakeUpWall runs on its target once the player is near.
	/// </summary>
	delegate void WakeUpGimicAction(GameObject target);



	/// <summary>
	/// Set on every enable, so a tube reused from the pool is rebuilt from its new name on its next
	/// Update.
	/// </summary>
	void OnEnable()
	{
		firstUpDateFlag = true;
	}

	void Update()
	{
		if(firstUpDateFlag)
		{
			FirstUpdate();
			firstUpDateFlag = false;
		}
	}

	/// <summary>
	/// 初回 用のアップデート
	/// </summary>
	void FirstUpdate()
	{
		//各パーツのデフォルト値を代入
		DefaultSet();

		//コルーチンを走らせる
		StartCoroutine("DestroyCheck");

		//サイの割り当て
		for (int i = 0; i < tubeChildren.Length; i++)
		{
			// Each child is rolled a further 30 degrees around the tube axis, and each head is
			// tilted half a degree about local x.
			tubeChildren[i].transform.localRotation = Quaternion.Euler(Vector3.forward * 30 * i);
			tubeChildren[i].head.transform.localRotation = Quaternion.Euler(Vector3.right * 0.5f);
		}

		//文字の割り当て
		for (int i = 0; i < this.name.Length; i++)
		{

			// Characters with no case, such as the 'f' that StageManager appends, leave the slot
			// at its defaults.
			if (this.name[i] == '0') continue;

			if(this.name[i]=='1')
			{
				// DefaultSet left only the floor gimic active, so this swaps it for the fall gimic.
				tubeChildren[i].gimics[(int)GimicType.floor].SetActive(false);
				tubeChildren[i].gimics[(int)GimicType.fall].SetActive(true);
			}

			else if (this.name[i] =='2')
			{
				tubeChildren[i].gimics[(int)GimicType.outGround].SetActive(true);
			}

			else if (this.name[i] == '3')
			{
				tubeChildren[i].gimics[(int)GimicType.boostZone].SetActive(true);
			}

			else if (this.name[i] == '4')
			{
				tubeChildren[i].gimics[(int)GimicType.decelerationBoostZone].SetActive(true);
			}

			else if (this.name[i] == '5')
			{
				tubeChildren[i].gimics[(int)GimicType.outGround].SetActive(false);
				// '5' shows the fall gimic and makes the floor drop away once the player is within
				// 190 units.
				StartCoroutine(WakeUpWall(tubeChildren[i].gimics[(int)GimicType.floor], DropDownWall, 190));
				tubeChildren[i].gimics[(int)GimicType.fall].SetActive(true);
			}

			else if(this.name[i] == '6')
			{
				tubeChildren[i].gimics[(int)GimicType.riseWall].SetActive(true);
				// '6' shows the rising wall at its prefab size and grows it once the player is
				// within 190 units; 'm' does the same with a taller wall.
				StartCoroutine(WakeUpWall(tubeChildren[i].gimics[(int)GimicType.riseWall], RiseUpWall, 190));
			}

			else if(this.name[i] == '7')
			{
				tubeChildren[i].gimics[(int)GimicType.NarrowZone].SetActive(true);
				centerEffects[(int)CenterEffectType.waring].SetActive(true);
			}

			else if(this.name[i] == '8')
			{
				tubeChildren[i].gimics[(int)GimicType.UpperMistZone].SetActive(true);
				centerEffects[(int)CenterEffectType.waring].SetActive(true);
			}

			else if(this.name[i] == '9')
			{
				tubeChildren[i].gimics[(int)GimicType.floor].SetActive(false);
				tubeChildren[i].gimics[(int)GimicType.MirageWall].SetActive(true);
				// MirageWall leaves its target unchanged, so for '9' the 180-unit wait ends with
				// no further change.
				StartCoroutine(WakeUpWall(tubeChildren[i].gimics[(int)GimicType.MirageWall], MirageWall, 180));
			}
			else if(this.name[i] =='s')
			{
				// Story mode always shows the coin. Other modes show a bug only when the name
				// carries an 'f', and each one shown adds to activeBugCount.
				if (MainManager.mainManager.nowMode == MainManager.Stage_Mode)
				{
					tubeChildren[i].gimics[(int)GimicType.Coin].SetActive(true);
				}
				else if(this.name.Contains("f"))
				{
					tubeChildren[i].gimics[(int)GimicType.bug].SetActive(true);
					// activeBugCount rises once for each bug shown this way.
					MyGameManager.gameManager.stageManager.activeBugCount++;
				}
			}
			else if (this.name[i] == 'm')
			{
				tubeChildren[i].gimics[(int)GimicType.riseWall].SetActive(true);
				StartCoroutine(WakeUpWall(tubeChildren[i].gimics[(int)GimicType.riseWall], RiseMaxWall, 190));
			}
			else if(this.name[i] =='w')
			{
				// 'w' shows a bug in any mode without touching activeBugCount.
				tubeChildren[i].gimics[(int)GimicType.bug].SetActive(true);
			}
			else if(this.name[i] =='t')
			{
				TailParticleOn(tubeChildren[i].gimics[(int)GimicType.tailParticle]);
			}
			else if(this.name[i] =='g')
			{
				// 'g' and 'e' use only the shared center effects, so their place in the name does
				// not matter.
				centerEffects[(int)CenterEffectType.goal].SetActive(true);
			}
			else if (this.name[i] == 'e')
			{
				centerEffects[(int)CenterEffectType.ereaPoint].SetActive(true);
			}
		}

		//尻尾をランダム的に
		if (Random.Range(0, 100) < tailParticleParcent)
		{
			// With the default tailParticleParcent of 1, about one tube in a hundred also gets a
			// tail particle on a random child.
			TailParticleOn(tubeChildren[Random.Range(0, tubeChildren.Length)].gimics[(int)GimicType.tailParticle]);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// 最初に設定
	/// </summary>
	void DefaultSet()
	{

		// Undoes iTween changes from the tube's previous use by copying the prefab's local
		// position and scale; index 0 stays shown and the rest are hidden. tubeChildren and each
		// gimics array must match the prefab's in size.
		for (int i = 0; i < tubeChildren.Length; i++)
		{
			for (int k = 0; k < tubeChildren[i].gimics.Length; k++)
			{
				Tube originalTube = MyGameManager.gameManager.stageManager.tubePrefab;

				tubeChildren[i].gimics[k].transform.localPosition = originalTube.tubeChildren[i].gimics[k].transform.localPosition;
				tubeChildren[i].gimics[k].transform.localScale = originalTube.tubeChildren[i].gimics[k].transform.localScale;
				
				//初め以外非表示に
				if (k == 0)
				{
					tubeChildren[i].gimics[k].SetActive(true);
				}
				else
				{
					tubeChildren[i].gimics[k].SetActive(false);
				}
			}
		}

		centerEffects[(int)CenterEffectType.waring].SetActive(false);
		centerEffects[(int)CenterEffectType.goal].SetActive(false);
		centerEffects[(int)CenterEffectType.ereaPoint].SetActive(false);
	}

	IEnumerator WakeUpWall(GameObject target,WakeUpGimicAction gimicAction,float activeDistance)
	{
		while (true)
		{
			// Polls five times a second and runs the action once, then stops.
			yield return new WaitForSeconds(0.2f);
			if (NearPlayer(activeDistance))
			{
				gimicAction(target);
				yield break;
			}
		}
	}

	void RiseUpWall(GameObject target)
	{
		// Each wall action tags its target "Wall" and runs its iTween over gimicTimeScale seconds
		// with linear easing; this one grows to local y scale 3 while moving to local y -1.5.
		target.tag = "Wall";
		iTween.ScaleTo(target, iTween.Hash("y", 3, "islocal",true, "time", MyGameManager.gameManager.gimicTimeScale, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(target, iTween.Hash("y", -1.5, "islocal", true, "time", MyGameManager.gameManager.gimicTimeScale, "easetype", iTween.EaseType.linear));
	}

	void DropDownWall(GameObject target)
	{
		target.tag = "Wall";
		// Starts from local y -2 and rises to 7.
		target.transform.localPosition = new Vector3(0, -2, 0);
		iTween.MoveTo(target, iTween.Hash("y", 7, "islocal", true, "time", MyGameManager.gameManager.gimicTimeScale, "easetype", iTween.EaseType.linear));
	}

	void RiseMaxWall(GameObject target)
	{
		target.tag = "Wall";
		// Starts at 0.2 scale and stretches to y 24 while moving to local y -12.
		target.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		iTween.ScaleTo(target, iTween.Hash("y", 24, "islocal", true, "time", MyGameManager.gameManager.gimicTimeScale, "easetype", iTween.EaseType.linear));
		iTween.MoveTo(target, iTween.Hash("y", -12, "islocal", true, "time", MyGameManager.gameManager.gimicTimeScale, "easetype", iTween.EaseType.linear));
	}

	void BugPop(GameObject target)
	{
		// Moves the target to local y -2.6 with easeInOutQuint over gimicTimeScale seconds.
		iTween.MoveTo(target, iTween.Hash("y", -2.6f, "islocal", true, "time", MyGameManager.gameManager.gimicTimeScale, "easetype", iTween.EaseType.easeInOutQuint));
	}

	void MirageWall(GameObject target)
	{
	}

	IEnumerator ColorChengeMaterials(GameObject target,string colorStye,Color startColor,Color endColor,float timeMax,string enableKeyword)
	{
		// Lerps the named color from startColor to endColor by time / timeMax each frame, enabling
		// enableKeyword first unless it is empty; the loop ends once time reaches gimicTimeScale
		// or the renderer is gone.
		float time = 0;

		MeshRenderer targetMesh = target.GetComponent<MeshRenderer>();

		if (target == null)
		{
			yield break;
		}
		if(enableKeyword != string.Empty)
		{
			targetMesh.material.EnableKeyword(enableKeyword);
		}

		while (true)
		{
			if (!targetMesh)
			{
				yield break;
			}
			targetMesh.material.SetColor(colorStye, Color.Lerp(startColor, endColor, time / timeMax));
			time += Time.deltaTime;
			if (time >= MyGameManager.gameManager.gimicTimeScale)
			{
				break;
			}
			yield return null;
		}
	}

	void TailParticleOn(GameObject target)
	{
		target.SetActive(true);
		// Shows the tail gimic and one random child of it.
		int targetNum = Random.Range(0, target.transform.childCount);
		target.transform.GetChild(targetNum).gameObject.SetActive(true);
	}

	bool NearPlayer(float activeDistance)
	{
		Vector3 nowPosition = this.transform.position;
		// True whenever the tube is less than activeDistance ahead of the player, which includes
		// the case where the player has already passed it.
		if (nowPosition.z- MyGameManager.gameManager.playerManager.transform.position.z < activeDistance)
		{
			return true;
		}

		return false;
	}


	//削除のチェック
	IEnumerator DestroyCheck()
	{
		while (true)
		{
			// Checked once a second. Deactivating the object stops this coroutine and any pending
			// WakeUpWall, and OnEnable starts the setup again on reuse.
			yield return new WaitForSeconds(1);

			Vector3 playerPosition = MyGameManager.gameManager.playerManager.transform.position;

			if (playerPosition.z - this.transform.position.z > destroyDistance)
			{
				this.gameObject.SetActive(false);
			}
		}
	}
}
