// The engine's part: the objects that the game's scenes hold, with plain named sprites, clips
// and colours, built as the scripts look them up by child index; and the frames and the mouse.
// The example and the tests both build from here.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene {

	// Makes a child of parent (a root when parent is null) with components of the given types.
	public static GameObject make ( GameObject parent, string name, params Type[] types ) {
		GameObject o = new GameObject(name);
		if ( parent != null ) { o.transform.SetParent(parent.transform); }
		foreach ( Type t in types ) { o.AddComponent(t); }
		return o;
	}

	static Sprite[] sprites ( params string[] names ) { return names.Select(n => new Sprite { name = n }).ToArray(); }

	static Image image ( GameObject parent, string name ) { return make(parent, name, typeof(Image)).GetComponent<Image>(); }

	// The map: the loading script, the sounds and the map itself.
	public static void map () {
		make(null, "GameLoad", typeof(GameLoad));
		AudioCtr a = make(null, "Audio", typeof(AudioCtr), typeof(AudioSource)).GetComponent<AudioCtr>();
		a.ting = new AudioClip { name = "ting" };
		a.pUp = new AudioClip { name = "pUp" };
		a.btt = new AudioClip { name = "btt" };
		make(null, "GameMap", typeof(GameMap));
	}

	// A stage button: child 0 blinks, child 5 is the lock, child 6 the 1-based label.
	public static GameObject stage ( string label, bool locked ) {
		GameObject s = make(null, "Stage " + label, typeof(StageCtr));
		image(s, "blink");
		for ( int i = 1 ; i < 5 ; i++ ) { make(s, "child " + i); }
		make(s, "lock").active = locked;
		make(s, "label", typeof(Text)).GetComponent<Text>().text = label;
		return s;
	}

	// Made once a stage is chosen: GamePlay, the buttons with the win pop-up, and the pause and
	// rate pop-ups, idle until their sw is set.
	public static void play () {
		make(null, "GamePlay", typeof(GamePlay));
		UICButton ui = make(null, "UI", typeof(UICButton)).GetComponent<UICButton>();
		ui.btMS = sprites("music on", "sound on", "music off", "sound off");
		ui.popupWin = win();

		// Pause: 0 the panel with the music and sound toggles, each with its knob; 1 to 3 buttons; 4 the title.
		GameObject p = make(null, "PopupPause", typeof(PopupPauseCtr));
		p.GetComponent<PopupPauseCtr>().swi = sprites("knob on", "knob off");
		Image panel = image(p, "panel");
		for ( int i = 0 ; i < 2 ; i++ ) {
			Image toggle = image(panel.gameObject, "toggle");
			toggle.sprite = ui.btMS[i];
			image(toggle.gameObject, "knob").sprite = p.GetComponent<PopupPauseCtr>().swi[0];
		}
		for ( int i = 1 ; i < 4 ; i++ ) { image(p, "button " + i); }
		make(p, "title", typeof(Text));

		// Rate: three images.
		GameObject r = make(null, "PopupRate", typeof(PopupRateCtr));
		for ( int i = 0 ; i < 3 ; i++ ) { image(r, "rate " + i); }
	}

	// The win pop-up, hidden until UICButton shows it: 0 the title, 1 the level with the three
	// stars, 2 to 5 images (5 the next or home button), 6 the text shown on a mode's last stage.
	public static GameObject win () {
		GameObject w = make(null, "PopupWin", typeof(PopupWinCtr));
		PopupWinCtr c = w.GetComponent<PopupWinCtr>();
		c.star = sprites("star", "middle star");
		// The engine fills this private serialized field from the scene.
		typeof(PopupWinCtr).GetField("bthome", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(c, new Sprite { name = "home" });
		make(w, "title", typeof(Text));
		GameObject level = make(w, "level", typeof(Text));
		for ( int i = 0 ; i < 3 ; i++ ) { image(level, "star " + i).sprite = new Sprite { name = "no star" }; }
		for ( int i = 2 ; i < 6 ; i++ ) { image(w, "button " + i).sprite = new Sprite { name = "next" }; }
		make(w, "last", typeof(Text)).active = false;
		w.active = false;
		return w;
	}

	// A grid square: child 0 shows its colour, child 2 pulses.
	public static GameObject square ( float x ) {
		GameObject q = make(null, "Square " + x, typeof(SqrCtr));
		q.tag = "SQR";
		q.transform.position = new Vector3(x, 0, 0);
		make(q, "colour", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 1);
		make(q, "frame");
		make(q, "pulse", typeof(SpriteRenderer));
		return q;
	}

	// A block of two cells, waiting below the board.
	public static GameObject block () {
		GameObject b = make(null, "Block", typeof(BlockCtr));
		b.transform.position = new Vector3(0, -3, 0);
		make(b, "cell", typeof(SqrBlCtr));
		make(b, "cell", typeof(SqrBlCtr));
		return b;
	}

	// A frame with the button pressed (down) or released over o.
	public static void click ( GameObject o, int button, bool down = true ) {
		( down ? Input.down : Input.up )[button] = true;
		Engine.Frame(o);
	}

	// Runs frames until done holds, at most 1000.
	public static void until ( Func<bool> done ) {
		for ( int i = 0 ; !done() ; i++ ) {
			if ( i == 1000 ) { throw new TimeoutException("still waiting after 1000 frames"); }
			Engine.Frame();
		}
	}
}
