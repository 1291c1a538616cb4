/*
 * Keeps one SoundManager alive across scene loads: the first Awake marks itself DontDestroyOnLoad
 * and publishes the static soundManager, and later copies destroy themselves. Sound effects and
 * music share one AudioSource, with effects played as one-shots over the current clip.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

    public bool playSound;

    [SerializeField]
    private AudioSource audioSourse;

	[SerializeField]
    private AudioClip[] seClip;
    [SerializeField]
    private AudioClip[] bgmClip;

	private static bool created = false;
	public static SoundManager soundManager; 
	private int backBGM = -1;

	void Awake () {
		if (!created) {
			DontDestroyOnLoad (this.gameObject);
			created = true;
			soundManager = this;
		}
		else {
			Destroy (this.gameObject);
		}
	}

	public void SEPlay(int id){
		SEPlay(id, 1f);
    }

	public void SEPlay(int id, float valumeScale){
		if (!playSound){return;}
		if (audioSourse.enabled){
			audioSourse.PlayOneShot(seClip[id], valumeScale);
		}
	}

    public void BGMPlay(int id){
        if (audioSourse.enabled){
            if (audioSourse.isPlaying){ audioSourse.Stop(); }
            audioSourse.clip = bgmClip[id];
            audioSourse.Play();
        }
    }

	/// <summary>
	/// Unlike the one-argument overload, this checks playSound and skips a track it already
	/// started, so asking twice for id 2 leaves it playing.
	/// </summary>
	public void BGMPlay(bool set, int id){
		if (audioSourse.enabled){
			if (set && playSound){
				if (backBGM == id){return;}
				backBGM = id;
				if (audioSourse.isPlaying){ audioSourse.Stop(); }
				audioSourse.clip = bgmClip[id];
				audioSourse.Play();
			}else if (!set){
                audioSourse.Stop();
                // Forgotten once stopped, so asking for the same track plays it again.
                backBGM = -1;
            }
        }
	}
}
