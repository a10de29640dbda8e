/*
 * Moves the object back and forth along local x between its start and start plus amount, mirroring
 * its x scale to face the way it travels. It freezes while isDie is set and destroys itself on
 * hitting an object on the "dead" layer.
 */
using UnityEngine;

public class Croc : MonoBehaviour {

	public float amount = 20f;
	public float speed = 4f;
	private float fromX;
	private float toX;
	private Vector3 currTarget;
	public bool isDie;
	private float scaleX;

	void Start() {
		// The integer overload returns -2 to 1, so a default speed of 4 becomes 2 to 5.
		speed += Random.Range(-2,2);
		scaleX = transform.localScale.x;

		fromX = transform.localPosition.x;
		toX = fromX + amount;

		currTarget = new Vector3(toX, transform.localPosition.y, transform.localPosition.z);
	}
	
	void Update() {

		if (isDie) {
			return;
		}

		// Heading back to fromX keeps the original scale; heading to toX mirrors it.
		if (currTarget.x == fromX) {
			Vector3 theScale = transform.localScale;
			theScale.x = scaleX;
			transform.localScale = theScale;
		} else {
			Vector3 theScale = transform.localScale;
			theScale.x = -scaleX;
			transform.localScale = theScale;
		}

		float step = speed * Time.deltaTime;
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, currTarget, step);

		// The target flips within 1 unit of either end, so MoveTowards never has to land exactly
		// on it.
		if (transform.localPosition.x >= toX - 1f) {
			currTarget = new Vector3(fromX, transform.localPosition.y, transform.localPosition.z);
		} else if (transform.localPosition.x <= fromX + 1f) {
			currTarget = new Vector3(toX, transform.localPosition.y, transform.localPosition.z);
		}
	}

	void OnCollisionEnter2D(Collision2D col) {
		if (col.gameObject.layer == LayerMask.NameToLayer("dead")) {
			Destroy(gameObject);
		}
	}
}
