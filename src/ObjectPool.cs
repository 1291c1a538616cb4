/*
 * Keeps reusable copies of prefabs. GetGameObject reuses an inactive copy made from the same
 * prefab, or instantiates a new one and remembers it. ReleaseGameObject only deactivates an object
 * so the pool can hand it out again. The instance property finds the pool in the scene or creates
 * one on first use.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour
{
    private static ObjectPool _instance;
    /// <summary>
    /// Keyed by prefab instance ID; the lists only grow, because no code here removes objects from
    /// them.
    /// </summary>
    private Dictionary<int, List<GameObject>> pooledGameObjects = new Dictionary<int, List<GameObject>>();

    public static ObjectPool instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<ObjectPool>();
                if (_instance == null)
                {
                    _instance = new GameObject("ObjectPool").AddComponent<ObjectPool>();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// 指定したプレハブから非アクティブなオブジェクトを取得
    /// 存在しない場合はインスタンスを生成して返す
    /// </summary>
    public GameObject GetGameObject(GameObject prefab, Vector3 position, Quaternion rotation)
    {
        int key = prefab.GetInstanceID();
        if (!pooledGameObjects.ContainsKey(key))
        {
            pooledGameObjects.Add(key, new List<GameObject>());
        }

        List<GameObject> gameobjectList = pooledGameObjects[key];

        GameObject go = null;
        for (int i = 0; i < gameobjectList.Count; i++)
        {
            go = gameobjectList[i];
            // activeInHierarchy is checked, so a copy under an inactive parent also counts as
            // free.
            if (!go.activeInHierarchy)
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
                go.SetActive(true);
                return go;
            }
        }
        go = (GameObject)Instantiate(prefab, position, rotation);
        gameobjectList.Add(go);

        return go;
    }

    /// <summary>
    /// 指定したオブジェクトを非アクティブにしてオブジェクトプールに戻す
    /// </summary>
    public void ReleaseGameObject(GameObject go)
    {
        go.SetActive(false);
    }

}
