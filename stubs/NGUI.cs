// Stand-in for NGUI, a Unity UI asset that no registry serves: only the members that the game's
// scripts call. Nothing is drawn; the host reads the labels and sets the toggles.
using UnityEngine;

public class UIToggle : MonoBehaviour {
	public bool value;
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public static class NGUITools {
	/// <summary>A copy of the prefab, parented to parent at its origin, on the parent's layer.</summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab){
		GameObject child = (GameObject)Object.Instantiate(prefab);
		child.transform.parent = parent.transform;
		child.transform.localPosition = Vector3.zero;
		child.layer = parent.layer;
		return child;
	}
}

/// <summary>Moves localPosition in a straight line to a target over a duration.</summary>
public class TweenPosition : MonoBehaviour {
	Vector3 from;
	Vector3 to;
	float duration;
	float elapsed;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos){
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		return tween;
	}

	void Update(){
		elapsed += Time.deltaTime;
		transform.localPosition = from + (to - from) * Mathf.Lerp(0, 1, elapsed / duration);
		if(elapsed >= duration)
			enabled = false;
	}
}
