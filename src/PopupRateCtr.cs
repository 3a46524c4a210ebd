/*
 * Animates a rate popup in and out: setting sw to 1 slides its three Image children to fixed
 * positions over 1 second while alp fades them in, and setting sw to 2 slides them upward, fades
 * them out, disables the object and then asks UICButton to show its win popup.
 */
using UnityEngine;

public class PopupRateCtr : MonoBehaviour {
	
	public static PopupRateCtr instance;

	float alp;
	
	public int sw;
	public int t;
	
	// Use this for initialization
	void Start () {
		if(instance == null){
			instance = this;
		}
	}
	
	// Update is called once per frame
	void Update () {
		switch(sw){
			case 1:
				if(t==0){
				// Unlike the pause popup, targets are absolute world coordinates, so they ignore
				// where this object sits.
				iTween.MoveTo(transform.GetChild(0).gameObject,new Vector3(-1.52f,-1.23f,90),1f);
				iTween.MoveTo(transform.GetChild(1).gameObject,new Vector3(.812f,-1.23f,90),1f);
				iTween.MoveTo(transform.GetChild(2).gameObject,new Vector3(0,.745f,90),1);
				t=1;
			}
			
			alp += 0.05f;
			// Reaching full alpha parks sw at 100, which matches no case, so Update idles until sw
			// is set again.
			if(alp>=1){
				t=0;
				alp=1;
				sw = 100;
			}
			transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.b,alp);
				break;
			case 2:
				
				if(t==0){
				iTween.MoveTo(transform.GetChild(0).gameObject,new Vector3(-1.52f,2.4f,90),1);
				iTween.MoveTo(transform.GetChild(1).gameObject,new Vector3(.812f,2.4f,90),1);
				iTween.MoveTo(transform.GetChild(2).gameObject,new Vector3(0,2.27f,90),1);
				t=1;
			}
			
			alp -= 0.05f;
			// After the fade completes the object is disabled and the state reset before
			// UICButton.instance.showPopupWin(true) is called; since sw becomes 0, that call
			// happens once per hide.
			if(alp<=0){
				this.gameObject.active = false;
				GamePlay.act = false;
				t=0;
				alp=0;
				sw = 0;
					UICButton.instance.showPopupWin(true);
			}
			transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.b,alp);
				break;
		}
	}
}
