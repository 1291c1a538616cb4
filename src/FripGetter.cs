/*
 * Detects a quick swipe along one configured screen axis with the primary mouse button. A press
 * records the start position and time, and the release measures the distance along that axis only,
 * scaled to the screen size. If the swipe is long enough and fast enough, FripAction is raised
 * with +1 or -1. OnDrag and OutDrag are public, but OutDrag compares against the values the last
 * OnDrag stored, so they must be called as a pair.
 */
using UnityEngine;
using System;

public class FripGetter : MonoBehaviour {

    private enum Direction
    {
        Horizontal, Vertical
    }
    private Vector3 onDragMousePosition;
    private float screenSize;
    [SerializeField]
    private Direction direction;
    [SerializeField]
    private float arrowValue = 100;
    [SerializeField]
    private float arrowTime = 0.5f;
    private float onTime;
    public System.Action<float> FripAction;

	// Use this for initialization
	void Start () {
        // Normalises pixel distances to the resolution. At 1280x720 the factor is 1000/2000 = 0.5,
        // so a 300 px swipe counts as 150 and clears the default threshold of 100.
        screenSize = 1000f/(Screen.width + Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetMouseButtonDown(0))
        {
            OnDrag();
        }
        else if (Input.GetMouseButtonUp(0))
        {
            OutDrag();
        }
	}

    public void OnDrag()
    {
        onDragMousePosition = Input.mousePosition;
        onTime = Time.time;
    }
    public void OutDrag()
    {
        // Both points are first projected onto the configured axis, so movement across the axis
        // adds nothing to the distance.
        float distanceValue = Vector3.Distance(ActiveDistanceCheck(onDragMousePosition), ActiveDistanceCheck(Input.mousePosition)) * screenSize;
        float nowTime = Time.time - onTime;
        // Both limits must hold. With the defaults, the swipe must exceed 100 scaled units and the
        // button must be released less than 0.5 s after the press.
        if (distanceValue > arrowValue && nowTime < arrowTime)
        {
            if (this.direction == Direction.Horizontal)
            {
                // A start x larger than the end x means the pointer moved left, which reports 1. A
                // move to the right reports -1.
                if (onDragMousePosition.x - Input.mousePosition.x > 0)
                {
                    if (FripAction != null)
                    {
                        FripAction(1f);
                    }
                }
                else
                {
                    if (FripAction != null)
                    {
                        FripAction(-1f);
                    }
                }
            }
            else if (this.direction == Direction.Vertical)
            {
                // Input.mousePosition y grows upward, so a downward swipe reports 1 and an upward
                // swipe reports -1.
                if (onDragMousePosition.y - Input.mousePosition.y > 0)
                {
                    if (FripAction != null)
                    {
                        FripAction(1f);
                    }
                }
                else
                {
                    if (FripAction != null)
                    {
                        FripAction(-1f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Keeps only the component on the configured axis. The zero vector is returned for any other
    /// enum value, which makes the distance 0 and means no flick fires.
    /// </summary>
    Vector3 ActiveDistanceCheck(Vector3 c)
    {
        if (this.direction == Direction.Horizontal)
        {
            return new Vector3(c.x, 0, 0);
        }
        else if (this.direction == Direction.Vertical)
        {
            return new Vector3(0, c.y, 0);
        }
        return Vector3.zero;
    }
}
