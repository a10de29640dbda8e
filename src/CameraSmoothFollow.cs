using UnityEngine;

public class CameraSmoothFollow : MonoBehaviour {

    public GameObject cameraTarget; // your character, plane, or whatever you are following
    Transform thisTransform;
    public Vector2 offset = Vector2.zero;

    // the smoothing that is done when the camera catches up to where it should be (0.001 = slow, 0.99 = fast)
    public float smoothTime = 0.1f;
    bool cameraFollowX = true;
    bool cameraFollowY = true;
    bool cameraFollowHeight = true;
    
    public float cameraHeight = 2.5f;

	// Use this for initialization
	void Start () {
        thisTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
	// The camera stays where it is unless the game is running.
	if (GameController._gameStatus != GameController.RUNNING)
        return;
		// where you want the camera to go, based on the camera target and offset
    Vector3 cameraPosition = cameraTarget.transform.position;
    cameraPosition.x -= offset.x;
    cameraPosition.y -= offset.y;

    // Clamped so the view never goes left of or below the world origin.
    if(cameraPosition.x <= 0f)
    cameraPosition.x = 0f;
    
     if(cameraPosition.y <= 0f)
    cameraPosition.y = 0f;
	    
    // Each frame moves smoothTime of the remaining gap, so 0.1 covers 10% per frame. This depends
    // on frame rate.
    if (cameraFollowX)
        thisTransform.position = new Vector3(Mathf.Lerp(thisTransform.position.x, cameraPosition.x, smoothTime), thisTransform.position.y, thisTransform.position.z);
    if (cameraFollowY)
        thisTransform.position = new Vector3(thisTransform.position.x, Mathf.Lerp(thisTransform.position.y, cameraPosition.y, smoothTime), thisTransform.position.z);
	}
}
