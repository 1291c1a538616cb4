/*
 * Loads the scene with the given build index through Application.LoadLevel.
 */
using UnityEngine;

public class SceneChenge : MonoBehaviour {

	public void Chenge(int num){
		Application.LoadLevel(num);
	}
}
