using UnityEngine;

/// <summary>
/// A map button of the level select screen. NGUI sends OnClick when it is pressed.
/// </summary>
public class Level : MonoBehaviour {

	public bool isLock;
	public int star;
	public int world;
	public int map;

	public void Setup(bool isLock, int star, int world, int map){
		this.isLock = isLock;
		this.star = star;
		this.world = world;
		this.map = map;
	}

	// A locked map does nothing; an unlocked one is played.
	void OnClick(){
		if(isLock){
			return;
		}
		Helper.currentPlayWorld = world;
		Helper.currentPlayMap = map;
		Application.LoadLevel("W" + world + "M" + map);
	}
}
