/*
 * Places the inner markers of a progress bar at fractions of the last marker's local x. The first
 * and last points stay fixed.
 */
using UnityEngine;

public class StageProgressBarLayout : MonoBehaviour 
{
    [SerializeField]
    private Transform[] points;

    public void Write(float[] posi, bool tween)
    {
        // posi must have at least points.Length - 1 entries. For example, with the last point at x
        // 400, posi 0.25 puts a marker at 100.
        for (int i = 1; i < points.Length - 1; i++)
        {
            if (tween)
            {
                iTween.MoveTo(points[i].gameObject, iTween.Hash(
                    "x", points[points.Length - 1].transform.localPosition.x * posi[i],
                    "time", 0.5f,
                    "islocal", true
                    ));
            }
            else
            {
                points[i].transform.localPosition = Vector3.right * points[points.Length - 1].transform.localPosition.x * posi[i];
            }
          
        }
    }
}
