using UnityEngine;

// Holds the game's sound clips; its object carries the AudioSource that plays them.
public class AudioCtr : MonoBehaviour {

	public static AudioCtr instance;

	public AudioClip ting;
	public AudioClip pUp;
	public AudioClip btt;

	void Start () {
		if(instance == null){
			instance = this;
		}
	}
}
