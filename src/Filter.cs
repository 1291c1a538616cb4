using Cross;
using UnityEngine;

public class Filter : Singleton<Filter>
{
	[SerializeField]
	private GameObject root;

	/// <summary>
	/// Shows the filter root; does nothing if the singleton or its root is missing or it is already
	/// active.
	/// </summary>
	public static void On()
	{
		if (!(Singleton<Filter>.Instance == null) && !(Singleton<Filter>.Instance.root == null) && !Singleton<Filter>.Instance.root.gameObject.activeSelf)
		{
			Singleton<Filter>.Instance.root.gameObject.SetActive(value: true);
		}
	}

	public static void Off()
	{
		if (!(Singleton<Filter>.Instance == null) && !(Singleton<Filter>.Instance.root == null) && Singleton<Filter>.Instance.root.gameObject.activeSelf)
		{
			Singleton<Filter>.Instance.root.gameObject.SetActive(value: false);
		}
	}
}
