/*
 * Patrols the object along local x between its start and start plus amount, mirrors its sprite
 * toward the travel direction, and destroys it on collision with the "dead" layer.
 */
using UnityEngine;

public class Bear : MonoBehaviour {

	public float amount = 20f;
	public float speed = 4f; 
	private float fromX;
	private float toX;
	private Vector3 currTarget;
	public bool isDie;
	private float scaleX;
	
	// Use this for initialization
	void Start () {
		scaleX = transform.localScale.x;
		fromX = transform.localPosition.x;
		toX = fromX + amount;
		currTarget = new Vector3(toX,transform.localPosition.y,transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		if(isDie){
			return;
		}
		// Heading back to fromX keeps the original x scale, and heading to toX mirrors it.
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
		
		// Turns one unit short of each end: with fromX 0 and amount 20, the target becomes 0 once
		// x reaches 19, and 20 again once x drops to 1.
		if(transform.localPosition.x >= toX-1){
			currTarget = new Vector3(fromX,transform.localPosition.y,transform.localPosition.z);	
		}else if(transform.localPosition.x <= fromX+1){
			currTarget = new Vector3(toX,transform.localPosition.y,transform.localPosition.z);	
		}
	}
	
	
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.layer == LayerMask.NameToLayer("dead")){
			Destroy(gameObject);
		}
	}
}
