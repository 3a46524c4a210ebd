using UnityEngine;

public class BlockCtr : MonoBehaviour {

	// Where the block stood before it was placed.
	private Vector3 p;

	void Start () {
		p = transform.position;
	}

	// Takes the block off the board back to its place.
	public void PickUp () {
		iTween.MoveTo(gameObject, p, 0.5f);
	}
}
