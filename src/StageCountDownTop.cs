using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the start count: CountDown(0), (1), (2) show 3, 2, 1; the last clears itself after a second.
/// </summary>
public class StageCountDownTop : MonoBehaviour
{
	[SerializeField]
	Text countText;

	public void CountDown(int count)
	{
		countText.text = (3 - count).ToString();
		if (count >= 2)
		{
			Invoke("Clear", 1f);
		}
	}

	void Clear()
	{
		countText.text = string.Empty;
	}
}
