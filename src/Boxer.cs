/*
 * Walks back and forth from its start to start plus amount and dies when the falling player stomps
 * it or when it touches the "dead" layer. Dying plays a hit sound, stops animation and movement,
 * turns its collider into a trigger, then destroys the object.
 */
using UnityEngine;
using System.Collections;

public class Boxer : MonoBehaviour {

	public float amount = 20f;
	public float speed = 4f; 
	private float fromX;
	private float toX;
	private Vector3 currTarget;
	public bool isDie;
	private float scaleX;
	
	// Use this for initialization
	void Start () {
		speed += Random.Range(-2,2);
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
	
	
	void OnTriggerEnter2D(Collider2D col){
		if(isDie){
			return;
		}
		// The player is found by the object name "monkey" on each trigger.
		GameObject player = GameObject.Find("monkey");
		if(col.gameObject.tag == "ObjChecker"){
			// Only a player moving downward counts as a stomp, which is worth 50 points.
			if(player.rigidbody2D.velocity.y < 0){
				player.GetComponent<Monkey>().AddScore(50);
				Die();
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D col){
		if(col.gameObject.layer == LayerMask.NameToLayer("dead")){
			Die();
		}
	}
	
	
	public void Die(){
		GameController.instance.audioSource.PlayOneShot(GameController.instance.hitEnemy);
		// Setting isDie stops Update and makes the trigger handler ignore later contacts, so a
		// stomp scores only once.
		isDie = true;
		gameObject.GetComponent<Animator>().enabled = false;
		StartCoroutine("DT");
	}
	
	IEnumerator DT(){
		yield return new WaitForSeconds(0.1f);
		// After a short delay the box collider stops blocking physically, and the object is
		// destroyed two seconds later.
		gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}
}
