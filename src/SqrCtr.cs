/*
 * Handles one grid square. Left-clicking marks the square (sw 1) in one mode; in the other mode,
 * it picks up the block in ob and unmarks every marked square that refers to the same block.
 * Right-clicking unmarks the square. While act is set, Update pulses the alpha of child 2.
 */
using UnityEngine;

public class SqrCtr : MonoBehaviour {

	public bool act;
	
	public int sw;
	
	public GameObject ob;
	
	private Color cl;//TEMP_COLOR
	
	private float alp;
	
	private int sw1;
	
	void Start () {
		
		// Captured before _status runs, so resetting a square restores its starting colour.
		cl = transform.GetChild(0).GetComponent<SpriteRenderer>().color;
		
		_status(sw);
		
	}
	
	void Update () {
	
		if ( act ) {
			
			if ( sw1 == 0 ) {
				
				// The pulse runs from 0 to 1 and back at 0.05 a frame, about 20 frames each way.
				alp += 0.05f;
				if ( alp >= 1f ) { alp = 1f;sw1=1; }
				
			}
			
			if ( sw1 == 1 ) {
				
				alp -= 0.05f;
				if ( alp <= 0f ) { alp = 0f;sw1=0; }
				
			}
			
			transform.GetChild(2).GetComponent<SpriteRenderer>().color = new Color( transform.GetChild(2).GetComponent<SpriteRenderer>().color.r , transform.GetChild(2).GetComponent<SpriteRenderer>().color.g , transform.GetChild(2).GetComponent<SpriteRenderer>().color.b , alp );
			
		}
			
	}
	
	void OnMouseOver() {
	
			if ( Input.GetMouseButtonDown(0) && !GamePlay.act ) { if ( !GamePlay.instance.fuckMode ) { PickBlock(); }
																  else { if ( sw == 0 ) { transform.GetChild(0).GetComponent<SpriteRenderer>().color = new Color32(255,201,69,255);sw=1; } } }
				
			// Right click only unmarks, and only in the mode where left click marks squares.
			if ( Input.GetMouseButtonDown(1) && !GamePlay.act ) { if ( !GamePlay.instance.fuckMode ) { return; }
																  else { if ( sw == 1 ) { transform.GetChild(0).GetComponent<SpriteRenderer>().color = cl;sw=0; } } }
			
	}
	
	void PickBlock() {
	
			// Nothing happens unless this square is marked and has a block in ob.
			if ( sw == 1 && ob != null ) {
		
				ob.GetComponent<BlockCtr>().PickUp();
			
					
				GameObject[] temp = GameObject.FindGameObjectsWithTag("SQR");
			
				for ( int i = 0 ; i < temp.Length ; i++ ) {
				
					if ( temp[i].gameObject != gameObject && temp[i].GetComponent<SqrCtr>().sw == 1 && temp[i].GetComponent<SqrCtr>().ob == ob ) {
					
						temp[i].GetComponent<SqrCtr>()._status(0);
						
					}
				
				}
			
				_status(0);
				
				FScript._play( AudioCtr.instance.pUp );
			
			}
			
	}
	
	public void _status( int _sw ) {
		
		switch(_sw) {
		
		case 0:
		
			transform.GetChild(0).GetComponent<SpriteRenderer>().color = cl;
			ob = null;
			sw = 0;
			
			break;
			
		// Marking through _status sets sw only; OnMouseOver applies the highlight colour.
		case 1:
			
			sw = 1;
		
			break;
		
		}
		
	}
	
}
