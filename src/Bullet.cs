/*
 * Drives a pooled projectile. Enabling it schedules its return to ObjectPool after destroyTime and
 * reparents it under MyGameManager.gameManager.progressTop. Update holds it at the local origin
 * until moveDelay passes, then moves it forward at speed. Touching a Wall spawns barstEffect from
 * the pool and releases the bullet.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    [SerializeField]
    GameObject barstEffect;

    [SerializeField]
    protected Rigidbody rigidbody;

    [SerializeField]
    private int speed = 10;

    [SerializeField]
    private float destroyTime = 5;

    [SerializeField]
    private bool isExprode = true;

    [SerializeField]
    private float moveDelay;
    private float time;

    [SerializeField]
    private string targetTag;

    public int point;

    public virtual void OnEnable()
    {
        // Drops a Release still pending from an earlier use, since pooled bullets are enabled
        // again.
        CancelInvoke("Release");
        Invoke("Release", destroyTime);
        time = 0;
        rigidbody.WakeUp();
        transform.SetParent(MyGameManager.gameManager.progressTop);
    }

    public virtual void Update()
    {
        time += Time.deltaTime;
        if (time > moveDelay)
        {
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }
        else
        {
            transform.localPosition = Vector3.zero;
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        // With isExprode false, triggers are ignored and only the timer releases the bullet.
        if (isExprode == false)
        {
            return;
        }

        if (collider.tag == "Wall")
        {
            Exprode();
        }
        else if (collider.tag == targetTag)
        {
        }
    }

    public void Exprode()
    {
        if (isExprode == false)
        {
            return;
        }

        ObjectPool.instance.GetGameObject(barstEffect, transform.position, Quaternion.identity);
        Release();
    }

    void Release()
    {
        ObjectPool.instance.ReleaseGameObject(gameObject);
    }
}
