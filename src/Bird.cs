/*
 * Patrols the object along local x over a range centred on its spawn point, with a slightly random
 * speed and a random starting direction, and mirrors its sprite to face where it heads.
 */
using UnityEngine;

public class Bird : MonoBehaviour {

	public float speed = 4f; 
	public float amount = 20f;
	private Vector3 currTarget;
	private float fromX;
	private float toX;
	private float scaleX;
	// Use this for initialization
	void Start () {
		// The integer overload returns -2 to 1, so speed shifts by a whole number in that range.
		speed += Random.Range(-2,2);
		scaleX = transform.localScale.x;
		// With x at 10 and amount 20, the range is 0 to 20.
		fromX = transform.localPosition.x-(amount/2);
		toX = fromX + amount;
		// Yields 0 or 1, so each starting direction is equally likely.
		if(Random.Range(0,2) == 0)
			currTarget = new Vector3(toX,transform.localPosition.y,transform.localPosition.z);
		else
			currTarget = new Vector3(fromX,transform.localPosition.y,transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		if(currTarget.x == fromX){
			Vector3 tempScale = transform.localScale;
			tempScale.x = scaleX;
			transform.localScale = tempScale;
		}else{
			Vector3 tempScale = transform.localScale;
			tempScale.x = -scaleX;
			transform.localScale = tempScale;
		}
		
		float singleStep =  speed * Time.deltaTime;
		transform.localPosition = Vector3.MoveTowards(transform.localPosition, currTarget, singleStep);
		
		if(transform.localPosition.x >= toX-1){
			currTarget = new Vector3(fromX,transform.localPosition.y,transform.localPosition.z);	
		}else if(transform.localPosition.x <= fromX+1){
			currTarget = new Vector3(toX,transform.localPosition.y,transform.localPosition.z);	
		}
	}
}
