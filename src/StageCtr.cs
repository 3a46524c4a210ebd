/*
 * Stage button on the map. While child 0 is active, its alpha blinks between 0 and 1 at 0.02 a
 * frame, and a click that does not move the button selects its stage.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageCtr : MonoBehaviour {

	private Vector3 p;

	private int sw;
	private float alp = 1f;
	
	void Update () {
		
		if ( transform.GetChild(0).gameObject.active ) {
			
				if ( sw == 0 ) {
					alp += 0.02f;
					if ( alp >= 1f ) { alp = 1f; sw = 1; }
				}
				
				if ( sw == 1 ) {
					alp -= 0.02f;
					if ( alp <= 0f ) { alp = 0f; sw = 0; }
				}
				
			transform.GetChild(0).GetComponent<Image>().color = new Color( transform.GetChild(0).GetComponent<Image>().color.r , transform.GetChild(0).GetComponent<Image>().color.g , transform.GetChild(0).GetComponent<Image>().color.b , alp );
		
		}
		
	}
	
	void OnMouseOver() {
	
			// A release counts only if the position matches the one saved on press, so a drag does
			// not select. The level is child 6's number minus 1.
			if ( Input.GetMouseButtonUp(0) && GameMap.instance.sw == 100 && !transform.GetChild(5).gameObject.active && p==transform.position) {
				
				GameMap.instance.sw = 1;
				GameLoad.Level = int.Parse( transform.GetChild(6).GetComponent<Text>().text )-1;
				FScript._play( AudioCtr.instance.btt );
				
			}
	
			if ( Input.GetMouseButtonDown(0) ) { p = transform.position; }
	
	}
	
}
