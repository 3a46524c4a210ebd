/*
 * Drives a pause popup's show and hide animation as a per-frame state machine selected by sw: 1
 * shows it and 2 hides it. In each state Update starts iTween moves for five children once, then
 * steps the shared alpha alp every frame and writes it into the Text of child 4 and the Images
 * under children 0 to 3. Start registers the singleton and swaps the toggle sprites when the saved
 * music or sound setting is off.
 */
using UnityEngine;

public class PopupPauseCtr : MonoBehaviour {

	/// <summary>
	/// Points at the first PopupPauseCtr whose Start ran; later instances leave it unchanged, and
	/// it stays null until then.
	/// </summary>
	public static PopupPauseCtr instance;

	/// <summary>
	/// Knob sprites for the toggles; Start uses only swi[1], for a setting that is off.
	/// </summary>
	public Sprite[] swi;
	/// <summary>
	/// Fade alpha shared by both states, starting at 0; show raises it to 1 and hide lowers it back
	/// to 0.
	/// </summary>
	float alp;

	/// <summary>
	/// State selector: 1 runs the show, 2 the hide, and any other value, such as 0 or the 100 set
	/// after showing, makes Update do nothing.
	/// </summary>
	public int sw;
	/// <summary>
	/// Guard so the iTween moves start only on a state's first frame; it is reset to 0 when that
	/// state finishes.
	/// </summary>
	public int t;

	// Use this for initialization
	void Start () {
		if(instance == null){
			instance = this;
		}

		// A stored value of 0 means music is off, so the first toggle under child 0 gets btMS[2]
		// and its knob gets swi[1]; any other value keeps the sprites set in the scene.
		if(PlayerPrefs.GetInt(GameLoad._MUSIC)==0){
			transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = UICButton.instance.btMS[2];
			transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = swi[1];
		}
		
		// Same for sound, on the second toggle under child 0, using btMS[3].
		if(PlayerPrefs.GetInt(GameLoad._SOUND)==0){
			transform.GetChild(0).transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().sprite = UICButton.instance.btMS[3];
			transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = swi[1];
		}
	}

	// Update is called once per frame
	void Update () {
		switch(sw){
		case 1:
			if(t==0){
				// Targets are this object's position plus an offset, the whole sum divided by 100,
				// with x fixed at 0 for children 0, 4 and 3; with the parent at 0,0, child 0 goes
				// to y 1, child 4 to y 2.64, and children 1 and 2 to x -1.27 and 1.27 at y -0.57.
				iTween.MoveTo(transform.GetChild(0).gameObject,new Vector3(0,(transform.position.y+100)/100,90),0.5f);
				iTween.MoveTo(transform.GetChild(4).gameObject,new Vector3(0,(transform.position.y+264)/100,90),0.5f);
				iTween.MoveTo(transform.GetChild(1).gameObject,new Vector3((transform.position.x-127)/100,(transform.position.y-57)/100,90),0.5f);
				iTween.MoveTo(transform.GetChild(2).gameObject,new Vector3((transform.position.x+126.9997f)/100,(transform.position.y-57)/100,90),0.5f);
				iTween.MoveTo(transform.GetChild(3).gameObject,new Vector3(0,(transform.position.y-188)/100,90),0.5f);
				t=1;
			}
			
			// Alpha grows by 0.05 per frame, tied to frame count rather than time, so the fade
			// takes about 20 frames.
			alp += 0.05f;
			// Clamping to 1 and moving sw to 100 ends the show; t returns to 0 so a later hide can
			// start its own tweens.
			if(alp>=1){
				t=0;
				alp=1;
				sw = 100;
			}
			// Each graphic keeps its RGB and only its alpha is replaced; this runs after the
			// clamp, so the last frame applies exactly 1.
			transform.GetChild(4).GetComponent<UnityEngine.UI.Text>().color = new Color(transform.GetChild(4).GetComponent<UnityEngine.UI.Text>().color.r,transform.GetChild(4).GetComponent<UnityEngine.UI.Text>().color.g,transform.GetChild(4).GetComponent<UnityEngine.UI.Text>().color.b,alp);
			transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(0).transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().color.b,alp);
		break;
		case 2:

			// The hide tweens start only if t is 0, which holds once the show has finished and
			// reset it.
			if(t==0){
				// Hide targets lie farther out than the shown positions and take 1 second, twice
				// the show time; with the parent at y 0, child 0 ends at y 1.73 and child 3 at y
				// -4.
				iTween.MoveTo(transform.GetChild(0).gameObject,new Vector3(0,(transform.position.y+173)/100,90),1);
				iTween.MoveTo(transform.GetChild(4).gameObject,new Vector3(0,(transform.position.y+382)/100,90),1);
				iTween.MoveTo(transform.GetChild(1).gameObject,new Vector3((transform.position.x-379)/100,(transform.position.y-57)/100,90),1);
				iTween.MoveTo(transform.GetChild(2).gameObject,new Vector3((transform.position.x+352)/100,(transform.position.y-57)/100,90),1);
				iTween.MoveTo(transform.GetChild(3).gameObject,new Vector3(0,(transform.position.y-400)/100,90),1);
				t=1;
			}

			alp -= 0.05f;
			if(alp<=0){
				// On reaching 0 the popup disables itself, clears GamePlay.act and resets t, alp
				// and sw, so the next show starts again from alpha 0.
				this.gameObject.active = false;
				GamePlay.act = false;
				t=0;
				alp=0;
				sw = 0;
			}
			// These writes still run on the frame that disabled the object, leaving the graphics
			// at alpha 0 so the next show fades in from transparent.
			transform.GetChild(4).GetComponent<UnityEngine.UI.Text>().color = new Color(transform.GetChild(4).GetComponent<UnityEngine.UI.Text>().color.r,transform.GetChild(4).GetComponent<UnityEngine.UI.Text>().color.g,transform.GetChild(4).GetComponent<UnityEngine.UI.Text>().color.b,alp);
			transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(0).transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(0).transform.GetChild(1).transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(1).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(2).GetComponent<UnityEngine.UI.Image>().color.b,alp);
			transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().color = new Color(transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().color.r,transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().color.g,transform.GetChild(3).GetComponent<UnityEngine.UI.Image>().color.b,alp);
		break;
		}
	}
}
