/*
 * Spins its object each frame at direction times 20 degrees per second.
 */
using UnityEngine;

public class Rotation : MonoBehaviour 
{
	[SerializeField] //インスペクターから値を入れられるように
	private Vector3 direction = default(Vector3);

	void Update ()
	{
		transform.Rotate(direction * Time.deltaTime * 20f);
	}
}
