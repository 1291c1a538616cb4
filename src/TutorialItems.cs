using UnityEngine;

/// <summary>
/// Only a holder for the items array. It has no behaviour of its own.
/// </summary>
public class TutorialItems : MonoBehaviour {

	public GameObject[] items;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
