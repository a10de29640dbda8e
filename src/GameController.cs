using UnityEngine;

/// <summary>
/// Play scene controller: holds the status, sounds, score, pick-up counts, hearts and HUD labels
/// of the map being played, and ends the map with GameOver or LevelClear.
/// </summary>
public class GameController : MonoBehaviour {

	public const int RUNNING = 0;
	public const int FINISH = 1;
	public static GameController instance;
	public static int _gameStatus;

	public AudioSource audioSource;
	public AudioClip jump;
	public AudioClip hitBanana;
	public AudioClip hitCoin;
	public AudioClip hitEnemy;
	public AudioClip newLife;
	public AudioClip beHit;
	public AudioClip lost;
	public AudioClip complete;

	public int score;
	public int banana;
	public int coin;
	public int numHeart = 3;
	public UILabel txtScore;
	public UILabel txtBanana;
	public UILabel txtCoin;
	public UILabel txtNumHeart;

	void Awake(){
		instance = this;
		_gameStatus = RUNNING;
	}

	public void GameOver(){
		Application.LoadLevel("chooseLevel");
	}

	/// <summary>
	/// Stars for the map are the hearts left, at least 1, kept when better than before. Clearing
	/// the latest unlocked map unlocks the next; after map 12 that is map 1 of the next world.
	/// </summary>
	public void LevelClear(){
		int world = Helper.currentPlayWorld;
		int map = Helper.currentPlayMap;
		string key = "starW" + world + "M" + map;
		int star = Mathf.Max(numHeart, 1);
		if(star > Helper.stars[key]){
			Helper.stars[key] = star;
			PlayerPrefs.SetInt(key, star);
		}
		if(world == Helper.currentUnlockedWorld && map == Helper.currentUnlockedMap){
			if(map < 12){
				Helper.currentUnlockedMap++;
			}else{
				Helper.currentUnlockedWorld++;
				Helper.currentUnlockedMap = 1;
				Helper.AddWorldStars(Helper.stars, Helper.currentUnlockedWorld);
			}
			PlayerPrefs.SetInt("currentUnlockedWorld", Helper.currentUnlockedWorld);
			PlayerPrefs.SetInt("currentUnlockedMap", Helper.currentUnlockedMap);
		}
		PlayerPrefs.SetInt("totalScore", Helper.GetTotalScore() + score);
		PlayerPrefs.Save();
		Application.LoadLevel("chooseLevel");
	}
}
