/*
 * Patrols an enemy along local x between its start and `amount` units to the right, mirroring the
 * sprite toward its target. It dies when the object named "monkey" is falling as the "ObjChecker"
 * trigger touches it, or when it hits the "dead" layer. `Monkey` reads `isDie` to ignore dead
 * enemies.
 */
using UnityEngine;
using System.Collections;

public class Penguin : MonoBehaviour {
	float fromX;
	float toX;
	Vector3 currTarget;
	public float amount=10f;
	public float speed = 2.0f; 
	Animator anim;
	public bool isDie;
	float scaleX;
	void Start () {
		// The integer range gives -2 to 1, so a 2.0 base speed becomes 0 to 3.
		speed+=Random.Range(-2,2);
		scaleX=transform.localScale.x;
		anim=gameObject.GetComponent<Animator>();
		fromX= transform.localPosition.x;
		toX=fromX+amount;
		currTarget = new Vector3 (toX, transform.localPosition.y, transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update () {
		if (isDie)
		{
			return;
		}
		//movePenguin
		if (currTarget.x==fromX)
		{
			Vector3 theScale=transform.localScale;
			theScale.x=scaleX;
			transform.localScale=theScale;
		}
		else
		{
			Vector3 theScale=transform.localScale;
			theScale.x=-scaleX;
			transform.localScale=theScale;
		}

		float step = speed * Time.deltaTime;
		transform.localPosition=Vector3.MoveTowards(transform.localPosition,currTarget,step);


		// Turns one unit before each end: with fromX 0 and amount 10, it heads back at x≥9 and
		// forward at x≤1.
		if (transform.localPosition.x>=toX-1){
			currTarget = new Vector3(fromX, transform.localPosition.y, transform.localPosition.z);
			
		}else if(transform.localPosition.x<=fromX+1){
			currTarget = new Vector3(toX, transform.localPosition.y, transform.localPosition.z);
		}

	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if (isDie)
		{
			return;
		}
		GameObject target=GameObject.Find("monkey");
		if (col.gameObject.tag=="ObjChecker")
		{
			// Only a falling monkey scores the stomp, so contact while it rises does nothing.
			if (target.rigidbody2D.velocity.y<0)
			{
				
				target.GetComponent<Monkey>().AddScore(50);
				Die();
			}
		}
	}
	
	void OnCollisionEnter2D(Collision2D col)
	{
		GameObject objCollide=col.gameObject;
		if (objCollide.layer == LayerMask.NameToLayer("dead"))
		{
			Die();
		}
	}


	public void Die()
	{
		GameController.instance.audioSource.PlayOneShot(GameController.instance.hitEnemy);
		// Setting `isDie` stops patrols, triggers and further damage to the player.
		isDie = true;
		anim.SetInteger("state", 1);
		StartCoroutine("DT");
	}

	IEnumerator DT()
	{
		// After a short delay the collider becomes a trigger so the body drops through, and it is
		// destroyed two seconds later.
		yield return new WaitForSeconds(0.1f);
		gameObject.GetComponent<BoxCollider2D>().isTrigger = true;
		yield return new WaitForSeconds(2);
		Destroy(gameObject);
	}


}
