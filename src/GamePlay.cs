using UnityEngine;

public class GamePlay : MonoBehaviour {

	public static GamePlay instance;

	// Set while a pop-up is up; the grid takes no clicks then.
	public static bool act;

	// Mark mode: clicks mark and unmark squares instead of picking blocks up.
	public bool fuckMode;

	// Stars earned on this level, 0 to 3.
	public int starNum;

	// The level chosen on the map.
	public int Level { get { return GameLoad.Level; } }

	void Start () {
		if(instance == null){
			instance = this;
		}
	}
}
