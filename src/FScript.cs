using UnityEngine;

public static class FScript {

	// Plays the clip once through AudioCtr's AudioSource.
	public static void _play ( AudioClip clip ) {
		AudioCtr.instance.GetComponent<AudioSource>().PlayOneShot(clip);
	}

	public static string arrJoin ( string[] arr, string sep ) {
		return string.Join(sep, arr);
	}
}
