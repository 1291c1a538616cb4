using UnityEngine;

/// <summary>
/// Both methods are empty, so attaching this component adds no behavior.
/// </summary>
public class UnitHead : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

		 

	}
}
