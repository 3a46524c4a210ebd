/*
 * Records whether this body is touching an SQR square whose SqrCtr.sw is 0, keeping that square in
 * ob.
 */
using UnityEngine;

public class SqrBlCtr : MonoBehaviour {

	public bool act;
	
	public GameObject ob;
	
	void OnCollisionStay2D(Collision2D target){
		
		if ( target.gameObject.tag == "SQR" 										&& 
			 target.gameObject.GetComponent<SqrCtr>().sw == 0 		) {
		
			act = true;
			ob  = target.gameObject;
		
		}
		
	}
	
	void OnCollisionExit2D(Collision2D target) {
		
		if (target.gameObject.tag == "SQR") {
		
			act = false;
		
		}
		
	}
	
}
