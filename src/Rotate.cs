using UnityEngine;

public class Rotate : MonoBehaviour {
	private const float TimeCorrect = 50.0f;
	private int vec;
	private float speed = 5.0f;

	// Use this for initialization
	void Start () {
		// Random.Range with ints excludes the upper bound, so this yields only -1 or 0; the zero
		// case is mapped to 1, giving clockwise or counter-clockwise.
		vec = Random.Range (-1,1);
		if (vec == 0) {
			vec = 1;		
		}
		speed = Random.Range (3.0f,7.0f);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (Vector3.forward * Time.deltaTime * TimeCorrect * speed * vec);
	}
}
