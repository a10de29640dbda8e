using UnityEngine;

/// <summary>
/// An item box: the monkey scores once by hitting it from below.
/// </summary>
public class CoinBox : MonoBehaviour {

	public bool isHited;

	public void Hit(){
		isHited = true;
		GameController.instance.audioSource.PlayOneShot(GameController.instance.hitCoin);
	}
}
