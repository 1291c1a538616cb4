/*
 * Shows or hides one serialized root object through the singleton instance; each call does nothing
 * when the instance or root is missing or already in the requested state.
 */
using Cross;
using UnityEngine;

public class Filter : Singleton<Filter>
{
	[SerializeField]
	private GameObject root;

	public static void On()
	{
		if (Instance != null && Instance.root != null && !Instance.root.activeSelf)
		{
			Instance.root.SetActive(true);
		}
	}

	public static void Off()
	{
		if (Instance != null && Instance.root != null && Instance.root.activeSelf)
		{
			Instance.root.SetActive(false);
		}
	}
}
