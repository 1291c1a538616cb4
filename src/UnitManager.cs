/*
 * Holds a unit's HP and attack value. Damage subtracts points and calls the overridable Death once
 * HP reaches zero or below.
 */
using UnityEngine;

public class UnitManager : MonoBehaviour
{
    public int HP;
    public int HPMax;
    public int AttackPoint;

    public virtual void Damage(int point)
    {
        HP -= point;
        if (HP <= 0)
        {
            Death();
        }
    }

    public virtual void Death()
    {
        iTween.Stop(this.gameObject);
        this.gameObject.SetActive(false);
    }
}
