/*
 * Keeps a registry of active enemies. EnemyManager's enable, disable and destroy hooks fill and
 * empty it, and callers reach it through the static instance set in Awake.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyDictionary : MonoBehaviour
{
    public static EnemyDictionary instance;

    public List<EnemyManager> enemys = new List<EnemyManager>();

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
    }

    public void EnemyEntry(EnemyManager target)
    {
        enemys.Add(target);
    }

    public void EnemyRemove(EnemyManager target)
    {
        enemys.Remove(target);
    }

    public EnemyManager MostNearEnemyGet(Transform centerPoint)
    {
        // Because the search starts at 1000, an enemy 1000 or more units away is never picked.
        var tmpDis = 1000.0f;
        int id = -1;
        for (int i = 0; i < enemys.Count; i++)
        {
            var localZ = centerPoint.transform.position.z - enemys[i].transform.position.z;

            // Only enemies at least 5 units ahead in world z are candidates. With the center at z
            // 0, an enemy at z 4 gives -4 and is skipped, while one at z 8 gives -8 and is kept.
            if (localZ > 0) continue;

            if (localZ > -5) continue;

            var distance = Vector3.Distance(centerPoint.position, enemys[i].transform.position);
            if (tmpDis > distance)
            {
                tmpDis = distance;
                id = i;
            }
           

        }
        // Returns null when no enemy passes the filters, so callers must check the result.
        if (id == -1)
        {
            Debug.Log("ターゲットが一人もいない");
            return null;
        }
        return enemys[id];
    }
    // Update is called once per frame
    void Update()
    {

    }


}
