/*
 * Disables the collider each time the object is enabled and re-enables it after time seconds,
 * cancelling any enable still pending from before.
 */
using UnityEngine;

public class ColliderActive : MonoBehaviour
{
    [SerializeField]
    private Collider collider;

    [SerializeField]
    private float time;

    public virtual void OnEnable()
    {
        CancelInvoke("ColliderActives");
        Invoke("ColliderActives", time);
        collider.enabled = false;
    }

    private void ColliderActives()
    {
        collider.enabled = true;
    }
}
