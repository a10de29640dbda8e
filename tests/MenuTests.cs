/*
 * Tests for the level-select scene. Each test first sets Helper's static progress fields, then
 * opens the scene with Open and checks one of three things: the Level children, the sound
 * checkbox, or which scene Application.loadedLevelName reports afterwards. Store, leaderboard and
 * quit actions are checked only through the text they write to Console, which Printed captures.
 * Helper state is static and persists between tests, so each test sets the values it depends on.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The level select scene as the example builds it.</summary>
public class MenuTests {

	/// <summary>
	/// Runs one frame after building the scene, so callers see it as it is after its first update
	/// rather than straight after construction.
	/// </summary>
	static ChooseLevelController Open(){
		ChooseLevelController menu = Scenes.ChooseLevel();
		Engine.Frame();
		return menu;
	}

	/// <summary>
	/// Reads the Level component of each direct child of menu.root, in child order, so index i
	/// holds map i + 1.
	/// </summary>
	static Level[] Levels(ChooseLevelController menu){
		return Enumerable.Range(0, menu.root.transform.childCount).Select(i => menu.root.transform.GetChild(i).GetComponent<Level>()).ToArray();
	}

	/// <summary>
	/// The finally restores the original writer even if the action throws; otherwise later output
	/// from every test would go into a discarded StringWriter.
	/// </summary>
	static string Printed(Action action){
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try {
			action();
		} finally {
			Console.SetOut(console);
		}
		return printed.ToString();
	}

	[Fact]
	public void LevelSelectShowsTwelveMapsLockedPastTheLatestUnlockedOnlyInTheLatestWorld(){
		// Progress reaches world 2, map 5, and world 2 is being shown, so maps 6 to 12 (indexes 5
		// to 11) must be locked; map 2's stars are read back as levels[1].star.
		Helper.currentUnlockedWorld = 2;
		Helper.currentUnlockedMap = 5;
		Helper.currentPlayWorld = 2;
		for(int map = 1; map <= 12; map++){
			Helper.stars["starW2M" + map] = map == 2 ? 3 : 0;
		}
		Level[] levels = Levels(Open());
		Assert.Equal(Enumerable.Range(1, 12), levels.Select(l => l.map));
		// Map 6 sits at (-50, 10) and map 12 at (350, -160), which fixes the grid layout.
		Assert.Equal(-50, levels[5].transform.localPosition.x);
		Assert.Equal(10, levels[5].transform.localPosition.y);
		Assert.Equal(350, levels[11].transform.localPosition.x);
		Assert.Equal(-160, levels[11].transform.localPosition.y);
		Assert.Equal(new[] { false, false, false, false, false, true, true, true, true, true, true, true }, levels.Select(l => l.isLock));
		Assert.Equal(3, levels[1].star);

		// World 1 is before the latest unlocked world, so every map is open even though
		// currentUnlockedMap is still 5.
		Helper.currentPlayWorld = 1;
		Helper.stars["starW1M12"] = 2;
		levels = Levels(Open());
		Assert.All(levels, l => Assert.False(l.isLock));
		Assert.Equal(2, levels[11].star);
	}

	[Fact]
	public void ClickPlaysAnUnlockedMapOnly(){
		Helper.currentUnlockedWorld = 1;
		Helper.currentUnlockedMap = 2;
		Helper.currentPlayWorld = 1;
		Level[] levels = Levels(Open());
		// levels[2] is map 3, which is past unlocked map 2, so clicking it leaves the scene on
		// "chooseLevel"; map 2 loads "W1M2".
		levels[2].gameObject.SendMessage("OnClick");
		Assert.Equal("chooseLevel", Application.loadedLevelName);
		levels[1].gameObject.SendMessage("OnClick");
		Assert.Equal("W1M2", Application.loadedLevelName);
		Assert.Equal(2, Helper.currentPlayMap);
	}

	[Fact]
	public void SoundChoiceSetsTheVolumeAndIsSavedAndShownOnOpen(){
		Helper.soundEnable = true;
		ChooseLevelController menu = Open();
		Assert.True(menu.soundCheckbox.value);
		menu.soundCheckbox.value = false;
		menu.OnSoundSettingChange();
		Assert.Equal(0, AudioListener.volume);
		// The fallback here is 1 and at the final assertion it is 0, so each assertion passes only
		// if the value was really saved.
		Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
		// Reopening shows that the saved choice sets both the checkbox and the volume on start.
		menu = Open();
		Assert.False(menu.soundCheckbox.value);
		Assert.Equal(0, AudioListener.volume);
		menu.soundCheckbox.value = true;
		menu.OnSoundSettingChange();
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal(1, PlayerPrefs.GetInt("sound", 0));
	}

	[Fact]
	public void EscapeAndOnBackLoadChooseWorld(){
		Open();
		Engine.PressKey(KeyCode.Escape);
		// The pressed key is acted on only when a frame runs.
		Engine.Frame();
		Assert.Equal("chooseWorld", Application.loadedLevelName);
		Open().OnBack();
		Assert.Equal("chooseWorld", Application.loadedLevelName);
	}

	[Fact]
	public void RateAndMoreOpenTheStorePages(){
		ChooseLevelController menu = Open();
		string printed = Printed(() => {
			menu.OnRate();
			menu.OnMore();
		});
		Assert.Contains("OpenURL(\"" + Helper.APP_URL + "\")", printed);
		// OnMore is matched only by this path fragment.
		Assert.Contains("/store/apps/developer?id=", printed);
	}

	[Fact]
	public void LeaderboardSignsInAndGetsTheSavedTotal(){
		ChooseLevelController menu = Open();
		Assert.Contains("Leaderboard " + Helper.LEADERBOARD_ID + ": " + Helper.GetTotalScore(), Printed(menu.OnGameCenter));
	}

	[Fact]
	public void EscapeWithTheAdPluginQuits(){
		// The chooseLevel scene is loaded with the startAppBackPlugin object added; releasing
		// Escape during a frame must print the quit call.
		Application.LoadLevel("chooseLevel");
		new GameObject("startAppBackPlugin").AddComponent<StartAppBackPlugin>();
		Engine.Frame();
		Engine.ReleaseKey(KeyCode.Escape);
		Assert.Contains("Application.Quit()", Printed(Engine.Frame));
	}
}
