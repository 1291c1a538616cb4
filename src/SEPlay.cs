/*
 * Forwards a sound-effect id to the shared SoundManager at full volume.
 */
using UnityEngine;

public class SEPlay : MonoBehaviour {

	public void Play(int id){
		SoundManager.soundManager.SEPlay(id);
	}
}
