/*
 * Adds enemy bookkeeping to UnitManager. When enabled, an enemy registers with EnemyDictionary and
 * restores full HP, but only if that dictionary exists; on disable or destroy it unregisters.
 * Death spawns the pooled death effect with sound 8 when an effect is set, reports to the layout
 * manager and deactivates the object, which triggers the unregister.
 */
using UnityEngine;

public class EnemyManager : UnitManager
{
    [SerializeField]
    private GameObject DeathEffect;

    public virtual void OnEnable()
    {
        if (EnemyDictionary.instance != null)
        {
            EnemyDictionary.instance.EnemyEntry(this);
            HP = HPMax;
        }

        // Passes 0 here and 1 on death.
        MyGameManager.gameManager.layoutManager.DestroyEnemyCountWrite(0);
    }

    public override void Death()
    {
        if (DeathEffect)
        {
            Debug.Log("activeSelf" + gameObject.activeSelf);
            ObjectPool.instance.GetGameObject(DeathEffect, this.transform.position, Quaternion.identity);
            SoundManager.soundManager.SEPlay(8);
        }
        MyGameManager.gameManager.layoutManager.DestroyEnemyCountWrite(1);
        this.gameObject.SetActive(false);
    }
    void OnDisable()
    {
        if (EnemyDictionary.instance != null)
        {
            EnemyDictionary.instance.EnemyRemove(this);
        }
    }

    void OnDestroy()
    {
        if (EnemyDictionary.instance != null)
        {
            EnemyDictionary.instance.EnemyRemove(this);
        }
    }

}
