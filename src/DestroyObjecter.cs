/*
 * Returns its GameObject to ObjectPool destroyTime seconds after each enable.
 */
using UnityEngine;

public class DestroyObjecter : MonoBehaviour {

    [SerializeField]
    private float destroyTime;

    void OnEnable () {
        // Cancelling first keeps a re-enabled pooled object from carrying an older pending
        // release.
        CancelInvoke("destroy");
        Invoke("destroy", destroyTime);
    }
	
	/// <summary>
	/// 自分に消えてもらう
	/// </summary>
    void destroy()
    {   
        ObjectPool.instance.ReleaseGameObject(this.gameObject);
    }
}
