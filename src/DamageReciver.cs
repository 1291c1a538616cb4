/*
 * Turns trigger contacts into damage on the linked UnitManager. A collider whose tag appears in
 * damegeTags deals its Bullet's point and the bullet explodes. Without a Bullet, the contacting
 * UnitManager's AttackPoint is dealt instead. Contacts are ignored when no UnitManager is linked
 * or this object is inactive.
 */
using UnityEngine;
using System;

public class DamageReciver : MonoBehaviour
{
    [SerializeField]
    private string damegeTags;

    [SerializeField]
    private UnitManager unitManager;

    void Start()
    {
    }

    void OnTriggerEnter(Collider collider)
    {
        if (!unitManager)
        {
            return;
        }

        Debug.Log("activeSelf " + this.gameObject.activeSelf);
        if (!this.gameObject.activeSelf)
        {
            return;
        }

        if (damegeTags.Contains(collider.tag))
        {

            Bullet bullet = collider.gameObject.GetComponent<Bullet>();
            if (bullet)
            {
                unitManager.Damage(bullet.point);
                bullet.Exprode();
            }
            else
            {
                UnitManager unit = collider.gameObject.GetComponent<UnitManager>();
                if (unit)
                {
                    unitManager.Damage(unit.AttackPoint);
                }
            }

        }
    }
}
