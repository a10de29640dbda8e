/*
 * Raises a blade 0.35 units every 5 to 7 seconds, starting after 2 seconds, and keeps it active
 * for 3 seconds before lowering it.
 */
using UnityEngine;

public class Stock : MonoBehaviour {

	public bool isActive;
	Vector3 fromPos;
	Vector3 toPos;
	
	void Start () {
		fromPos=transform.localPosition;
		toPos=new Vector3(fromPos.x,fromPos.y+0.35f,fromPos.z);
		InvokeRepeating("Appear",2,Random.Range(5,8));
	}

	public void Appear()
	{
		TweenPosition.Begin(gameObject,0.4f,toPos);
		isActive=true;
		Invoke("Hide",3);
	}

	public void Hide()
	{
		isActive=false;
		TweenPosition.Begin(gameObject,0.4f,fromPos);
	}
	void Update () {
	}
}
