// The start: does the host's part (Scenes), playing the latest unlocked map through every part of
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
		Say("move right 0.2 s", "x " + X(monkey.gameObject) + ", velocity " + monkey.rigidbody2D.velocity + ", facing right " + monkey.facingRight);
		monkey.MoveLeft();
		Engine.Run(0.2f);
		Say("move left 0.2 s", "velocity " + monkey.rigidbody2D.velocity + ", facing right " + monkey.facingRight + ", scale x " + monkey.transform.localScale.x);
		monkey.ReleaseButton();
		Engine.Frame();
		Say("release on the ground", "velocity " + monkey.rigidbody2D.velocity);
		monkey.Jump();
		Engine.Run(0.1f);
		monkey.Jump();
		Say("jump, then jump in the air", "y " + monkey.transform.position.y.ToString("0.##") + ", velocity " + monkey.rigidbody2D.velocity + ", second jump queued " + monkey.jump);
		Land();

		Touch("banana");
		Touch("coin");
		Touch("hp");
		Say("heart with 3 hearts", "left in place " + (GameObject.Find("hp") != null));

		Touch("boxer");
		Touch("croc");
		Say("hit by croc while protected", "hearts " + game.numHeart + ", secure shown " + monkey.secure.activeSelf);
		Engine.Run(3);
		Say("after 3 s", "secure shown " + monkey.secure.activeSelf);
		Touch("hp");

		Touch("item");
		Say("item box from the side", "item hit " + GameObject.Find("item").GetComponent<CoinBox>().isHited);
		monkey.Jump();
		Engine.Frame();
		Touch("item");
		Land();

		Say("patrol", "feind x " + X(GameObject.Find("feind")) + ", bird x " + X(GameObject.Find("bird")) + ", croc facing left " + (GameObject.Find("croc").transform.localScale.x > 0));
		monkey.rigidbody2D.velocity = new Vector2(0, -10);
		Scenes.Touch(monkey.transform.Find("objChecker").gameObject, GameObject.Find("penguin"));
		Say("stomp on the penguin", "score " + game.score + ", penguin dead " + GameObject.Find("penguin").GetComponent<Penguin>().isDie);
		Land();
		Engine.Run(2.2f);
		Say("after 2.2 s", "penguin removed " + (GameObject.Find("penguin") == null));

		Say("platform", "y " + GameObject.Find("platform").transform.position.y.ToString("0.##"));
		Engine.Run(1);
		Say("platform 1 s later", "y " + GameObject.Find("platform").transform.position.y.ToString("0.##"));
		Stock blade = GameObject.Find("blade").GetComponent<Stock>();
		Say("blade", "raised " + blade.isActive + ", y " + blade.transform.position.y.ToString("0.##"));
		Say("camera", "at " + GameObject.Find("camera").transform.position + ", monkey at " + monkey.transform.position);

		Touch("flag");
		Engine.Run(1);
		Say("flag", "status FINISH " + (GameController._gameStatus == GameController.FINISH) + ", flag y " + GameObject.Find("flag").transform.position.y.ToString("0.##") + ", firework at " + GameObject.Find("flag").transform.Find("endFireWork(Clone)").position);
		Engine.Run(1.5f);
		Say("level clear", "stars W" + Helper.currentPlayWorld + "M" + Helper.currentPlayMap + " " + Helper.stars["starW" + Helper.currentPlayWorld + "M" + Helper.currentPlayMap] + ", unlocked W" + Helper.currentUnlockedWorld + "M" + Helper.currentUnlockedMap + ", total score " + Helper.GetTotalScore());

		monkey = Scenes.Play();
		Engine.Run(2.1f);
		game = GameController.instance;
		Touch("blade");
		Say("raised blade", "status FINISH " + (GameController._gameStatus == GameController.FINISH) + ", velocity " + monkey.rigidbody2D.velocity);
		Console.WriteLine("game over 2 s later:");
		Engine.Run(2);

		ChooseLevelController menu = Scenes.ChooseLevel();
		Engine.Frame();
		for(int i = 0; i < menu.root.transform.childCount; i++){
			Level level = menu.root.transform.GetChild(i).GetComponent<Level>();
			Console.WriteLine("map " + level.map + " at " + level.transform.localPosition + (level.isLock ? " locked" : " stars " + level.star));
		}
		Console.WriteLine("click on map 1:");
		menu.root.transform.GetChild(0).gameObject.SendMessage("OnClick");

		menu = Scenes.ChooseLevel();
		Engine.Frame();
		Say("sound", "checkbox " + menu.soundCheckbox.value + ", volume " + AudioListener.volume);
		menu.soundCheckbox.value = !menu.soundCheckbox.value;
		menu.OnSoundSettingChange();
		Say("sound changed", "volume " + AudioListener.volume + ", saved " + PlayerPrefs.GetInt("sound"));
		menu.soundCheckbox.value = !menu.soundCheckbox.value;
		menu.OnSoundSettingChange();
		Say("sound changed back", "volume " + AudioListener.volume + ", saved " + PlayerPrefs.GetInt("sound"));
		Console.WriteLine("rate and more:");
		menu.OnRate();
		menu.OnMore();
		Console.WriteLine("leaderboard:");
		menu.OnGameCenter();
		Console.WriteLine("Escape on the level select:");
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();

		new GameObject("startAppBackPlugin").AddComponent<StartAppBackPlugin>();
		Engine.Frame();
		Console.WriteLine("Escape with the ad plug-in:");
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
