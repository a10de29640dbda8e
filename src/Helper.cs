using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Game-wide state shared by the scenes, read from PlayerPrefs on first use.
/// </summary>
public static class Helper {

	// Placeholders: the real leaderboard id and store page are the publisher's and are not in the code.
	public const string LEADERBOARD_ID = "LEADERBOARD_ID_PLACEHOLDER";
	public const string APP_URL = "https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER";

	public static bool soundEnable = PlayerPrefs.GetInt("sound", 1) == 1;
	public static int currentPlayWorld = 1;
	public static int currentPlayMap = 1;
	public static int currentUnlockedWorld = PlayerPrefs.GetInt("currentUnlockedWorld", 1);
	public static int currentUnlockedMap = PlayerPrefs.GetInt("currentUnlockedMap", 1);
	// "starW{world}M{map}" for maps 1 to 12 of every unlocked world.
	public static Dictionary<string, int> stars = LoadStars();

	static Dictionary<string, int> LoadStars(){
		Dictionary<string, int> result = new Dictionary<string, int>();
		for(int world = 1; world <= currentUnlockedWorld; world++){
			AddWorldStars(result, world);
		}
		return result;
	}

	public static void AddWorldStars(Dictionary<string, int> starTable, int world){
		for(int map = 1; map <= 12; map++){
			string key = "starW" + world + "M" + map;
			starTable[key] = PlayerPrefs.GetInt(key, 0);
		}
	}

	/// <summary>The saved total of the scores of every map cleared.</summary>
	public static int GetTotalScore(){
		return PlayerPrefs.GetInt("totalScore", 0);
	}
}
