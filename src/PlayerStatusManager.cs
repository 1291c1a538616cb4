/*
 * PlayerStatus holds one machine's upgrade levels and turns them into PlayerManager values using a
 * formula set chosen by the currently selected machine. PlayerStatusManager is a single instance
 * that survives scene loads and holds one PlayerStatus per machine. Start loads every level from
 * PlayerPrefs, and PlayerLevelUpdate writes a single level back under the same key pattern. That
 * write touches only PlayerPrefs; the in-memory levels change through StatusUp.
 */
using UnityEngine;
/// <summary>
/// Playerのステータスを記憶したり呼び出したり
/// </summary>
//機体ごとの強み
public class PlayerStatus
{
    /// <summary>
    /// The enum holds eight stats plus length. statusLevels has only seven slots, so StatusSet
    /// visits indexes 0 to 6, attack through oil.
    /// </summary>
    private enum Statuses
    {
        //攻撃力
        attack,
        //攻撃間隔
        attackInterval,
        //HP
        hp,
        //援護攻撃力
        subWeaponAttack,
        //援護クールタイム
        subWeaponInterval,
        //回転力
        rotate,
        //残燃料
        oil,
        //外装(バリア)
        coating,
        length
    }
    public int[] statusLevels = new int[7];

    /// <summary>
    /// The formula set is chosen by MainManager.mainManager.nowSelectMathinNum, where 0 uses the
    /// first set and any other value uses the second. The choice does not depend on which
    /// PlayerStatus instance is running.
    /// </summary>
    public void StatusSet(PlayerManager playerManager)
    {
        for (int i = 0 ; i < statusLevels.Length ; i++)
        {
            Statuses status = (Statuses)i;
            if (MainManager.mainManager.nowSelectMathinNum == 0)
            {
                if (status == Statuses.attack)
                {
                    // Attack gains 20 per level, so level 3 gives 160.
                    playerManager.AttackPoint = 100 + 20 * statusLevels[i];
                }
                else if (status == Statuses.attackInterval)
                {
                    // The main interval shrinks by 0.05 s per level, so level 4 gives 0.4 s. The
                    // result reaches 0 at level 12.
                    playerManager.bulletInfo[0].bulletInterval = 0.6f - 0.05f * statusLevels[i];
                }
                else if (status == Statuses.subWeaponAttack)
                {
                    playerManager.subWeaponAttackPoint = 150 + 30 * statusLevels[i];
                }
                else if (status == Statuses.subWeaponInterval)
                {
                    // The support interval shrinks by 0.3 s per level, so level 5 gives 2.5 s.
                    playerManager.bulletInfo[1].bulletInterval = 4.0f - 0.3f * statusLevels[i];
                }
                else if (status == Statuses.hp)
                {
                    playerManager.HP = 100 + 20 * statusLevels[i];
                }
                else if (status == Statuses.rotate)
                {
                    playerManager.rotateScale = 7f + statusLevels[i];
                }
                else
                {
                    if(status == Statuses.oil)
                    {

                    }else if(status == Statuses.coating)
                    {

                    }
                }
            }
            else
            {
                if (status == Statuses.attack)
                {
                    // The second set grows attack by 10 per level, support attack by 20 and HP by
                    // 40 per level, so level 2 HP is 180. Rotation grows by 1.5 per level.
                    playerManager.AttackPoint = 100 + 10 * statusLevels[i];
                }
                else if (status == Statuses.attackInterval)
                {
                    playerManager.bulletInfo[0].bulletInterval = 0.6f - 0.05f * statusLevels[i];
                }
                else if (status == Statuses.subWeaponAttack)
                {
                    playerManager.subWeaponAttackPoint = 150 + 20 * statusLevels[i];
                }
                else if (status == Statuses.subWeaponInterval)
                {
                    playerManager.bulletInfo[1].bulletInterval = 4.0f - 0.3f * statusLevels[i];
                }
                else if (status == Statuses.hp)
                {
                    playerManager.HP = 100 + 40 * statusLevels[i];
                }
                else if (status == Statuses.rotate)
                {
                    playerManager.rotateScale = 7f + statusLevels[i] * 1.5f;
                }
                else
                {
                    if (status == Statuses.oil)
                    {
                        // This only moves on to the next index, the same as the empty branches.
                        continue;
                    }
                    else if (status == Statuses.coating)
                    {

                    }       
                }
            }
        }
    }
    //ステータスアップ
    public void StatusUp(int num)
    {
        // There is no bounds check, so a num outside 0 to 6 throws IndexOutOfRangeException.
        statusLevels[num]++;
    }

}

public class PlayerStatusManager : MonoBehaviour {

    public static PlayerStatusManager instance;
    /// <summary>
    /// This static survives scene loads. Any later copy destroys its own GameObject in Awake, so
    /// instance keeps the first copy.
    /// </summary>
    private static bool created = false;
    /// <summary>
    /// One entry per machine, matching the mathinNum used in the PlayerPrefs keys.
    /// </summary>
    public PlayerStatus[] playerStatus = new PlayerStatus[2];

	// Use this for initialization

    void Awake()
    {
        if (!created)
        {
            DontDestroyOnLoad(gameObject);
            created = true;
            instance = this;
            for (int i = 0; i < playerStatus.Length; i++)
            {
                playerStatus[i] = new PlayerStatus();
            }
        }
        else
        {
            Destroy(this.gameObject);
        }
    }


	void Start () {
        for(int i = 0 ; i < playerStatus.Length ; i++)
        {
            for (int j = 0; j < playerStatus[i].statusLevels.Length; j++)
            {
                // Keys read as, for example, "PlayerStatus1Info4". A key never saved returns 0, so
                // fresh installs start every stat at level 0.
                playerStatus[i].statusLevels[j] = PlayerPrefs.GetInt("PlayerStatus" + i + "Info" + j);
            }
        }
	}
    /// <summary>
    /// 機体ステータス情報を書き換える
    /// </summary>
    /// <param name="mathinNum">機体の種類</param>
    /// <param name="info">アドバンス</param>
    /// <param name="setLevel">アドバンスのレべル</param>
    public void PlayerLevelUpdate(int mathinNum,int info, int setLevel)
    {
        // Uses the same key format that Start reads, so the new level is loaded on the next Start.
        PlayerPrefs.SetInt("PlayerStatus" + mathinNum + "Info" + info, setLevel);
    }
	
}
