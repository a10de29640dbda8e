using UnityEngine;

/// <summary>
/// The flag at the end of a map, raised up its pole when the monkey reaches it.
/// </summary>
public class Flag : MonoBehaviour {

	public float height = 5f;
	public float duration = 1f;

	public void MoveUp(){
		TweenPosition.Begin(gameObject, duration, transform.localPosition + new Vector3(0, height, 0));
	}
}
