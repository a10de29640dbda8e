// The start: does the host's part (Scenes), playing the latest unlocked map through every job of
// the game, then the level select screen and the back key, and prints what the game did.
using System;
using UnityEngine;

static class Program {
	static GameController game;
	static Monkey monkey;

	static void Main(){
		Helper.currentPlayWorld = Helper.currentUnlockedWorld;
		Helper.currentPlayMap = Helper.currentUnlockedMap;
		monkey = Scenes.Play();
		Engine.Frame();
		game = GameController.instance;

		monkey.MoveRight();
		Engine.Run(0.2f);
		Say("1 move right 0.2 s", "x " + X(monkey.gameObject) + ", velocity " + monkey.rigidbody2D.velocity + ", facing right " + monkey.facingRight);
		monkey.MoveLeft();
		Engine.Run(0.2f);
		Say("1 move left 0.2 s", "velocity " + monkey.rigidbody2D.velocity + ", facing right " + monkey.facingRight + ", scale x " + monkey.transform.localScale.x);
		monkey.ReleaseButton();
		Engine.Frame();
		Say("1 release on the ground", "velocity " + monkey.rigidbody2D.velocity);
		monkey.Jump();
		Engine.Run(0.1f);
		monkey.Jump();
		Say("1 jump, then jump in the air", "y " + monkey.transform.position.y.ToString("0.##") + ", velocity " + monkey.rigidbody2D.velocity + ", second jump queued " + monkey.jump);
		Land();

		Touch("banana");
		Touch("coin");
		Touch("hp");
		Say("2 heart with 3 hearts", "left in place " + (GameObject.Find("hp") != null));

		Touch("boxer");
		Touch("croc");
		Say("3 hit by croc while protected", "hearts " + game.numHeart + ", secure shown " + monkey.secure.activeSelf);
		Engine.Run(3);
		Say("3 after 3 s", "secure shown " + monkey.secure.activeSelf);
		Touch("hp");

		Touch("item");
		Say("4 item box from the side", "item hit " + GameObject.Find("item").GetComponent<CoinBox>().isHited);
		monkey.Jump();
		Engine.Frame();
		Touch("item");
		Land();

		Say("6 patrol", "feind x " + X(GameObject.Find("feind")) + ", bird x " + X(GameObject.Find("bird")) + ", croc facing left " + (GameObject.Find("croc").transform.localScale.x > 0));
		monkey.rigidbody2D.velocity = new Vector2(0, -10);
		Scenes.Touch(monkey.transform.Find("objChecker").gameObject, GameObject.Find("penguin"));
		Say("6 stomp on the penguin", "score " + game.score + ", penguin dead " + GameObject.Find("penguin").GetComponent<Penguin>().isDie);
		Land();
		Engine.Run(2.2f);
		Say("6 after 2.2 s", "penguin removed " + (GameObject.Find("penguin") == null));

		Say("7 platform", "y " + GameObject.Find("platform").transform.position.y.ToString("0.##"));
		Engine.Run(1);
		Say("7 platform 1 s later", "y " + GameObject.Find("platform").transform.position.y.ToString("0.##"));
		Stock blade = GameObject.Find("blade").GetComponent<Stock>();
		Say("8 blade", "raised " + blade.isActive + ", y " + blade.transform.position.y.ToString("0.##"));
		Say("9 camera", "at " + GameObject.Find("camera").transform.position + ", monkey at " + monkey.transform.position);

		Touch("flag");
		Engine.Run(1);
		Say("5 flag", "status FINISH " + (GameController._gameStatus == GameController.FINISH) + ", flag y " + GameObject.Find("flag").transform.position.y.ToString("0.##") + ", firework at " + GameObject.Find("flag").transform.Find("endFireWork(Clone)").position);
		Engine.Run(1.5f);
		Say("5 level clear", "stars W" + Helper.currentPlayWorld + "M" + Helper.currentPlayMap + " " + Helper.stars["starW" + Helper.currentPlayWorld + "M" + Helper.currentPlayMap] + ", unlocked W" + Helper.currentUnlockedWorld + "M" + Helper.currentUnlockedMap + ", total score " + Helper.GetTotalScore());

		monkey = Scenes.Play();
		Engine.Run(2.1f);
		game = GameController.instance;
		Touch("blade");
		Say("3 raised blade", "status FINISH " + (GameController._gameStatus == GameController.FINISH) + ", velocity " + monkey.rigidbody2D.velocity);
		Console.WriteLine("3 game over 2 s later:");
		Engine.Run(2);

		ChooseLevelController menu = Scenes.ChooseLevel();
		Engine.Frame();
		for(int i = 0; i < menu.root.transform.childCount; i++){
			Level level = menu.root.transform.GetChild(i).GetComponent<Level>();
			Console.WriteLine("10 map " + level.map + " at " + level.transform.localPosition + (level.isLock ? " locked" : " stars " + level.star));
		}
		Console.WriteLine("10 click on map 1:");
		menu.root.transform.GetChild(0).gameObject.SendMessage("OnClick");

		menu = Scenes.ChooseLevel();
		Engine.Frame();
		Say("11 sound", "checkbox " + menu.soundCheckbox.value + ", volume " + AudioListener.volume);
		menu.soundCheckbox.value = !menu.soundCheckbox.value;
		menu.OnSoundSettingChange();
		Say("11 sound changed", "volume " + AudioListener.volume + ", saved " + PlayerPrefs.GetInt("sound"));
		menu.soundCheckbox.value = !menu.soundCheckbox.value;
		menu.OnSoundSettingChange();
		Say("11 sound changed back", "volume " + AudioListener.volume + ", saved " + PlayerPrefs.GetInt("sound"));
		Console.WriteLine("13 rate and more:");
		menu.OnRate();
		menu.OnMore();
		Console.WriteLine("14 leaderboard:");
		menu.OnGameCenter();
		Console.WriteLine("12 Escape on the level select:");
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();

		new GameObject("startAppBackPlugin").AddComponent<StartAppBackPlugin>();
		Engine.Frame();
		Console.WriteLine("15 Escape with the ad plug-in:");
		Engine.ReleaseKey(KeyCode.Escape);
		Engine.Frame();
	}

	static void Touch(string name){
		Scenes.Touch(monkey.gameObject, name);
		Say("contact with " + name, "score " + game.txtScore.text + ", banana " + game.txtBanana.text + ", coin " + game.txtCoin.text + ", hearts " + game.numHeart + " (label " + game.txtNumHeart.text + ")");
	}

	// The host's gravity and ground: the monkey lands back on the ground.
	static void Land(){
		monkey.rigidbody2D.velocity = Vector2.zero;
		monkey.transform.position = new Vector3(monkey.transform.position.x, 1, 0);
		Engine.Frame();
	}

	static string X(GameObject go){
		return go.transform.position.x.ToString("0.##");
	}

	static void Say(string step, string result){
		Console.WriteLine(step + ": " + result);
	}
}
