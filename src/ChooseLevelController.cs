/*
 * Builds the level-select grid for the current world and handles the back, sound, leaderboard,
 * rate and more-games buttons. Sound state in Helper.soundEnable is mirrored to the checkbox, the
 * global volume and the "sound" preference.
 */
using UnityEngine;

public class ChooseLevelController : MonoBehaviour {
	public GameObject root;
	public GameObject level;
	public UIToggle soundCheckbox;
	// Use this for initialization
	void Awake(){
		if(Helper.soundEnable){	
			soundCheckbox.value = true;
			AudioListener.volume = 1;
		}else{
			soundCheckbox.value = false;
			AudioListener.volume = 0;
		}
	}
	
	void Start () {
		for(int i =0; i < 12;i++){
			GameObject tempLevel = NGUITools.AddChild(root,level);
			// Lays out 12 entries in 4 columns and 3 rows, with x stepping by 200 from -250 and y
			// dropping by 170 from 180. For example, i=5 sits at (-50, 10).
			tempLevel.transform.localPosition = new Vector3(-250+(200*(i%4)),180 - (Mathf.FloorToInt((i/4f))* 170),0f);
			// Only in the latest unlocked world are levels past currentUnlockedMap locked with
			// zero stars. In any other world, each level reads its stars from the
			// "starW{world}M{level}" key.
			if(Helper.currentPlayWorld == Helper.currentUnlockedWorld){
				if(((i+1) <= Helper.currentUnlockedMap))
					tempLevel.GetComponent<Level>().Setup(false,Helper.stars["starW"+Helper.currentPlayWorld+"M"+(i+1)],Helper.currentPlayWorld,(i+1));	
				else
					tempLevel.GetComponent<Level>().Setup(true,0,Helper.currentPlayWorld,(i+1));
			}else{
				tempLevel.GetComponent<Level>().Setup(false,Helper.stars["starW"+Helper.currentPlayWorld+"M"+(i+1)],Helper.currentPlayWorld,(i+1));
			}
				
		
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
            Application.LoadLevel("chooseWorld");
        }				
	}
	
	public void OnBack(){
		Application.LoadLevel("chooseWorld");
	}
	
	public void OnSoundSettingChange(){
		Helper.soundEnable = soundCheckbox.value;
		if(Helper.soundEnable){	
			PlayerPrefs.SetInt("sound",1);
			PlayerPrefs.Save();
			AudioListener.volume = 1;
		}else{ 
			PlayerPrefs.SetInt("sound",0);
			PlayerPrefs.Save();
			AudioListener.volume = 0;
		}
	}
	public void OnGameCenter(){
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	public void ProcessAuthentication (bool success) {
		// On a successful sign-in, the total score is reported and the leaderboard is shown.
		if (success) {
			Social.ReportScore(Helper.GetTotalScore(), Helper.LEADERBOARD_ID, (bool result) => {
				
			});
			Social.ShowLeaderboardUI();
		}
	}
	public void OnRate(){
		Application.OpenURL(Helper.APP_URL);
	}
	public void OnMore(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Elbevia+Game");
	}
	
}
