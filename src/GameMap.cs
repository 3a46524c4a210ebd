using UnityEngine;

public class GameMap : MonoBehaviour {

	public static GameMap instance;

	// 100 while the map waits for a stage, 1 once one is chosen.
	public int sw = 100;

	void Start () {
		if(instance == null){
			instance = this;
		}
	}
}
