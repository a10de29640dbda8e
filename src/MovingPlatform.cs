/*
 * Moves a platform back and forth on one axis between two points centred on where it starts.
 * `Start` picks a random speed, a random span for each enabled axis and a random first direction.
 * `Update` steps toward the current target and turns around at either end.
 */
using UnityEngine;

public class MovingPlatform : MonoBehaviour {
	Vector2 fromPos;
	Vector2 toPos;
	Vector3 currTarget;

	public float amountX = 10.0f;
	public float amountY = 10.0f;
	public float speed = 2.0f; 
    public bool isMovingX;
    public bool isMovingY = true;
    void Start () {
		// The integer `Random.Range` excludes its upper bound, so speed is 4 to 7 and each span is
		// 15 to 24.
		speed = Random.Range (4, 8);
        if (isMovingX)
        {
            amountX = Random.Range(15, 25);
        }
        if (isMovingY)
        {
            amountY = Random.Range(15, 25);
        }
		// The range is centred on the start: x=100 with amountX=20 gives 90 to 110.
		fromPos = new Vector2(transform.position.x - amountX * 0.5f, transform.position.y - amountY * 0.5f);
		toPos = new Vector2 (fromPos.x + amountX, fromPos.y + amountY);
		// Picks one of two values, 0 or 1, so each starting direction has equal odds.
		if (Random.Range (0, 2) == 0) {
            if (isMovingX)
            {
                currTarget = new Vector3(toPos.x, transform.position.y, transform.position.z);
            }
            else
            {
                currTarget = new Vector3(transform.position.x, toPos.y, transform.position.z);
            }
				
		} else {
			if (isMovingX)
			{
				currTarget=new Vector3(fromPos.x,transform.position.y,transform.position.z);
			}
			else
			{
				currTarget=new Vector3(transform.position.x,fromPos.y,transform.position.z);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		float step = speed * Time.deltaTime;
		// `MoveTowards` never passes the target, so the platform reaches each end and then the
		// target swaps.
		transform.position=Vector3.MoveTowards(transform.position,currTarget,step);
        // When both flags are set, only the x axis moves here.
        if (isMovingX)
        {
            if (transform.position.x >= toPos.x)
            {
                currTarget = new Vector3(fromPos.x, transform.position.y, transform.position.z);
            }
            else if (transform.position.x <= fromPos.x)
            {
                currTarget = new Vector3(toPos.x, transform.position.y, transform.position.z);
            }
        }
        else if (isMovingY)
        {
            if (transform.position.y >= toPos.y)
            {
                currTarget = new Vector3(transform.position.x,fromPos.y , transform.position.z);
            }
            else if (transform.position.y <= fromPos.y)
            {
                currTarget = new Vector3(transform.position.x,toPos.y , transform.position.z);
            }
        }
	}
}
