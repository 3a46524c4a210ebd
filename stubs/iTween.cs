// Stand-in for iTween, outside code that no registry serves: MoveTo alone, a straight move
// of the object's position to the target over the given seconds, one step each frame.
using UnityEngine;

public class iTween : MonoBehaviour {
	Vector3 from, to;
	float time, passed;

	public static void MoveTo (GameObject target, Vector3 position, float time) {
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.from = target.transform.position;
		tween.to = position;
		tween.time = time;
		tween.passed = 0;
	}

	void Update () {
		if (passed >= time) { return; }
		passed += Time.deltaTime;
		float k = passed >= time ? 1 : passed / time;
		transform.position = new Vector3(from.x + (to.x - from.x) * k, from.y + (to.y - from.y) * k, from.z + (to.z - from.z) * k);
	}
}
