/*
 * Drives a boss enemy that moves along its local z axis, turns its head toward the player and runs
 * a scripted list of attacks while showing its HP on a slider. OnEnable starts two coroutines:
 * RotateAI copies the player's head angle into toHeadLerpZ, and an attack coroutine chosen by
 * bossNumber runs the actions in actionTypes in order. Update and the attack coroutine share the
 * idel and rotate flags. When idel is false during an attack, the boss sinks toward z 10; when it
 * is true, the boss rises toward z 60 and the head can retarget. Damage and Death keep the slider
 * and the stage clear flag in step with HP.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class BossManager : EnemyManager
{
    [SerializeField]
    private Transform playerHeadTransform;
    [SerializeField]
    private Transform bossHeadTransform;
    [SerializeField]
    private Animator animator;

    [SerializeField]
    private GameObject[] shotPrefab;

    [SerializeField]
    private Transform[] attackPoint;

    /// <summary>
    /// Target head angle in degrees. Update eases the head's z rotation toward it, and RotateAI
    /// refreshes it from the player's head.
    /// </summary>
    public float toHeadLerpZ;

    private PlayerManager playerManager;

    [SerializeField]
    private float MoveSpeed = 20;
    [SerializeField]
    private float rotateIntarval;
    [SerializeField]
    private float attackIntarval;
    /// <summary>
    /// While this is false, RotateAI stops copying the player's head angle, so the head holds its
    /// last target. Action 2 clears it while the laser fires.
    /// </summary>
    public bool rotate = true;

    /// <summary>
    /// True between attacks, which lets the boss rise toward local z 60 and lets RotateAI retarget
    /// the head. Attacks set it false, so the boss sinks toward z 10.
    /// </summary>
    public bool idel;

    [SerializeField]
    private int [] actionTypes;
    /// <summary>
    /// Index into actionTypes of the next action. It wraps to 0 after the last entry.
    /// </summary>
    private int nowActionNum;

    [SerializeField]
    private string name;

    [SerializeField]
    private Slider HPSlider;

    [SerializeField]
    private Text nameText;

    /// <summary>
    /// Selects the attack coroutine by name, so only 0 and 1 match a method here.
    /// </summary>
    [SerializeField]
    private int bossNumber;

    public override void OnEnable()
    {
        base.OnEnable();
        playerManager = MyGameManager.gameManager.playerManager;
        StartCoroutine(RotateAI());
        // The coroutine is started by a string name built from bossNumber; for example, 1 gives
        // AttackAI_BOSS_1.
        StartCoroutine("AttackAI_BOSS_" + bossNumber);
        HPSlider.gameObject.SetActive(true);
        // Runs after base.OnEnable, which resets HP to HPMax when an EnemyDictionary exists, so a
        // re-enabled boss shows a full bar.
        HPSlider.value = (float)HP / HPMax;
        // The label shows the serialized name field, not the GameObject's name.
        nameText.text = name;
    }

    public override void Damage(int point)
    {
        Debug.Log("damege " + point);
        base.Damage(point);
        // The float cast avoids integer division. For example, HP 30 of HPMax 120 gives 0.25,
        // where int division would give 0. HPMax 0 gives a non-finite value.
        HPSlider.value = (float)HP / HPMax;
    }

    public override void Death()
    {
        // base.Death deactivates the object, which stops its running coroutines. The slider and
        // the clear flag are still updated after it returns.
        base.Death();
        HPSlider.gameObject.SetActive(false);
        MyGameManager.gameManager.stageManager.arcadeStageMode.clear = true;
    }

    // Update is called once per frame
    void Update()
    {

        var z = bossHeadTransform.rotation.eulerAngles.z;

        // LerpAngle takes the shortest way around 360 degrees. With t set to deltaTime, each frame
        // closes that fraction of the gap: at 60 fps, a target of 90 from 0 gives about 1.5
        // degrees on the first frame.
        z = Mathf.LerpAngle(z, toHeadLerpZ, Time.deltaTime);
        bossHeadTransform.transform.eulerAngles = new Vector3(0, 0, z);

        // Translate moves along the object's own up axis, while the bounds read localPosition.z,
        // so the limits hold only when local up maps onto the parent's z. Each step is deltaTime
        // times MoveSpeed; at 0.02 s and speed 20 that is 0.4 units, so a limit can be overshot by
        // up to one step.
        if (playerManager.dead)
        {
            // Once the player is dead, the boss keeps rising with no upper limit.
            transform.Translate(Vector3.up * Time.deltaTime * MoveSpeed);
        }
        else
        {
            if (idel)
            {
                if (transform.localPosition.z < 60)
                {
                    transform.Translate(Vector3.up * Time.deltaTime * MoveSpeed);
                }
            }
            else
            {
                if (transform.localPosition.z > 10)
                {
                    transform.Translate(Vector3.down * Time.deltaTime * MoveSpeed);
                }
            }
        }
    }

    IEnumerator RotateAI()
    {
        while (true)
        {

            if (idel && rotate)
            {

                // Sampled only once every rotateIntarval seconds; Update smooths the head between
                // samples.
                toHeadLerpZ = playerHeadTransform.transform.eulerAngles.z;

            }
            yield return new WaitForSeconds(rotateIntarval);
        }
    }

    IEnumerator AttackAI_BOSS_0()
    {
     while (true)
     {
        yield return new WaitForSeconds(attackIntarval);
        // Ends this coroutine; it starts again only when OnEnable runs.
        if (playerManager.dead){
         break;
        }
        // Below local z 15 no action starts; the loop waits another attackIntarval and checks
        // again.
        if ( transform.localPosition.z < 15 )
        {
            yield return null;
            continue;
        }

        //アクションごとの行動
        if (actionTypes[nowActionNum] == 0)
        {
            // Action 0 fires one prefab 0 shot from attack point 0, 0.4 s into the Attack1
            // crossfade. actionTypes needs at least one entry because it is indexed directly.
            // Values other than 0, 1 and 2 run no action but still advance the index.
            idel = false;
            animator.CrossFade("Attack1", .3f);

            yield return new WaitForSeconds(0.4f);
            CreateBullet(0, 1,0);
        }
        else if (actionTypes[nowActionNum] == 1)
        {
            // Action 1 fires three prefab 1 shots, 0.4 s apart, all from attack point 0.
            idel = false;
            animator.CrossFade("Attack2", .3f);

            yield return new WaitForSeconds(0.4f);
            CreateBullet(1, 1,0);

            yield return new WaitForSeconds(0.4f);
            CreateBullet(1, 1,0);
            yield return new WaitForSeconds(0.4f);
            CreateBullet(1, 1,0);
        }
         else if (actionTypes[nowActionNum] == 2)
        {
        // Action 2 leaves idel unchanged and freezes head retargeting for the 5 s the laser lasts.
        rotate = false;
        animator.CrossFade("Attack3", .3f);
        // The damage rate is 10, so with AttackPoint 3 each hit carries 30. Parenting makes the
        // laser follow the boss as it moves.
        var layzer =  CreateBullet(2,10,0);
        layzer.transform.SetParent(this.transform);
        yield return new WaitForSeconds(5);
        rotate = true;

            
        }



        // Waits until the layer 0 state reaches 90% of its length before the next action is
        // chosen.
        while(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.9)
        {
            yield return null;
        }
        // With actionTypes {0, 2, 1}, the actions run 0, 2, 1, 0 and so on.
        nowActionNum++;
        if (nowActionNum >= actionTypes.Length)
        {
            nowActionNum = 0;
        }
        idel = true;
     yield return null;
     }

    }

IEnumerator AttackAI_BOSS_1()
    {
     while (true)
     {
        yield return new WaitForSeconds(attackIntarval);
        if (playerManager.dead){
         break;
        }
        if ( transform.localPosition.z < 15 )
        {
            yield return null;
            continue;
        }

        //アクションごとの行動
        if (actionTypes[nowActionNum] == 0)
        {
            // Tilts the model 25 degrees on local x over 0.35 s and fires prefab 0 from point 0,
            // then from point 1. It then tilts back by the same amount, so the net rotation is
            // zero.
            idel = false;
            iTween.RotateAdd(animator.gameObject, iTween.Hash("x", 25f, "time", 0.35f, "islocal", true, "easetype", iTween.EaseType.linear));
            animator.CrossFade("Attack1", .3f);

            yield return new WaitForSeconds(0.5f);
            CreateBullet(0, 1,0);
            yield return new WaitForSeconds(0.1f);
            CreateBullet(0, 1,1);
            yield return new WaitForSeconds(0.2f);
            iTween.RotateAdd(animator.gameObject, iTween.Hash("x", -25f, "time", 0.35f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        }
        else if (actionTypes[nowActionNum] == 1)
        {
            // Fires one prefab 1 shot from attack point 2, so this boss needs at least three
            // attack points.
            idel = false;
            animator.CrossFade("Attack2", .3f);

            yield return new WaitForSeconds(0.4f);
            CreateBullet(1, 1,2);
        }
        else if (actionTypes[nowActionNum] == 2)
        {
            idel = false;
            // Tilts 35 degrees, fires four prefab 0 shots 0.1 s apart from point 2, then applies
            // the matching -35 degree tilt.
            iTween.RotateAdd(animator.gameObject, iTween.Hash("x", 35f, "time", 0.35f, "islocal", true, "easetype", iTween.EaseType.linear));
            animator.CrossFade("Attack1", .3f);
            yield return new WaitForSeconds(0.4f);
            CreateBullet(0, 1,2);
            yield return new WaitForSeconds(0.1f);
            CreateBullet(0, 1,2);
            yield return new WaitForSeconds(0.1f);
            CreateBullet(0, 1,2);
            yield return new WaitForSeconds(0.1f);
            CreateBullet(0, 1,2);
            yield return new WaitForSeconds(0.1f);
            iTween.RotateAdd(animator.gameObject, iTween.Hash("x", -35f, "time", 0.35f, "islocal", true, "easetype", iTween.EaseType.linear));
        
        }



        while(animator.GetCurrentAnimatorStateInfo(0).normalizedTime < 0.9)
        {
            yield return null;
        }
        nowActionNum++;
        if (nowActionNum >= actionTypes.Length)
        {
            nowActionNum = 0;
        }
        idel = true;
     yield return null;
     }

    }

    /// <summary>
    /// Takes a pooled shot of prefab id at attackPoint[attackP] and sets its damage to this unit's
    /// AttackPoint times damageRate. Both indices must be within their arrays. The object is
    /// returned so callers can parent it.
    /// </summary>
    GameObject CreateBullet(int id,int damageRate,int attackP)
    {
        var bullet = ObjectPool.instance.GetGameObject(shotPrefab[id], attackPoint[attackP].position, Quaternion.identity);
        bullet.GetComponent<Bullet>().point = AttackPoint * damageRate;
        return bullet;

    }
}
