// The host's part that Unity does from its scenes, which are not written here: it builds a
// scene's objects and sets their inspector fields, and it delivers contacts as Unity does.
using UnityEngine;

public static class Scenes {

	/// <summary>
	/// The play scene of the map Helper names; returns the monkey. Its scripts wake in the first frame.
	/// </summary>
	public static Monkey Play(){
		Application.LoadLevel("W" + Helper.currentPlayWorld + "M" + Helper.currentPlayMap);
		GameController game = new GameObject("gameController").AddComponent<GameController>();
		game.audioSource = game.gameObject.AddComponent<AudioSource>();
		game.jump = game.hitBanana = game.hitCoin = game.hitEnemy = new AudioClip();
		game.newLife = game.beHit = game.lost = game.complete = new AudioClip();
		game.txtScore = new GameObject("txtScore").AddComponent<UILabel>();
		game.txtBanana = new GameObject("txtBanana").AddComponent<UILabel>();
		game.txtCoin = new GameObject("txtCoin").AddComponent<UILabel>();
		game.txtNumHeart = new GameObject("txtNumHeart").AddComponent<UILabel>();

		GameObject monkey = Body("monkey", 0, 1, 2, 2);
		monkey.AddComponent<CircleCollider2D>();
		monkey.AddComponent<Rigidbody2D>();
		monkey.AddComponent<Animator>();
		Child(monkey, "groundChecker", -1.5f);
		GameObject checker = Child(monkey, "objChecker", -1);
		checker.tag = "ObjChecker";
		checker.AddComponent<BoxCollider2D>().isTrigger = true;
		Monkey player = monkey.AddComponent<Monkey>();
		player.secure = Child(monkey, "secure", 0);
		player.secure.SetActive(false);

		Body("ground", 100, -1, 300, 2).layer = LayerMask.NameToLayer("ground");
		Body("water", 60, -5, 10, 2).layer = LayerMask.NameToLayer("dead");
		Pickup("banana", 5);
		Pickup("coin", 8);
		Pickup("hp", 10);
		Body("item", 14, 5, 2, 2).AddComponent<CoinBox>();
		Enemy<Boxer>("boxer", 20);
		Enemy<Feind>("feind", 30);
		Enemy<Penguin>("penguin", 40).speed = 4;
		Enemy<Kame>("kame", 50).speed = 4;
		Enemy<Croc>("croc", 70);
		Enemy<Bear>("bear", 80);
		Enemy<Bird>("bird", 90).GetComponent<Collider2D>().isTrigger = true;
		Pickup("blade", 100).AddComponent<Stock>();
		Body("platform", 110, 3, 6, 1).AddComponent<MovingPlatform>();
		new GameObject("camera").AddComponent<CameraSmoothFollow>().cameraTarget = monkey;
		GameObject flag = Body("flag", 150, 1, 1, 6);
		flag.layer = LayerMask.NameToLayer("end");
		flag.AddComponent<Flag>();
		return player;
	}

	/// <summary>The level select scene of Helper.currentPlayWorld.</summary>
	public static ChooseLevelController ChooseLevel(){
		Application.LoadLevel("chooseLevel");
		GameObject prefab = new GameObject("level");
		prefab.AddComponent<Level>();
		ChooseLevelController menu = new GameObject("chooseLevelController").AddComponent<ChooseLevelController>();
		menu.root = new GameObject("root");
		menu.level = prefab;
		menu.soundCheckbox = new GameObject("soundCheckbox").AddComponent<UIToggle>();
		return menu;
	}

	/// <summary>A contact of two objects, delivered to the scripts of both.</summary>
	public static void Touch(GameObject a, GameObject b){
		Collider2D colliderA = a.GetComponent<Collider2D>();
		Collider2D colliderB = b.GetComponent<Collider2D>();
		if(colliderA.isTrigger || colliderB.isTrigger){
			a.SendMessage("OnTriggerEnter2D", colliderB);
			b.SendMessage("OnTriggerEnter2D", colliderA);
		}else{
			a.SendMessage("OnCollisionEnter2D", new Collision2D(b));
			b.SendMessage("OnCollisionEnter2D", new Collision2D(a));
		}
	}

	public static void Touch(GameObject a, string b){
		Touch(a, GameObject.Find(b));
	}

	static GameObject Body(string name, float x, float y, float width, float height){
		GameObject go = new GameObject(name);
		go.tag = name;
		go.transform.position = new Vector3(x, y, 0);
		go.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
		return go;
	}

	static GameObject Pickup(string name, float x){
		GameObject go = Body(name, x, 1, 1, 1);
		go.GetComponent<Collider2D>().isTrigger = true;
		return go;
	}

	static T Enemy<T>(string name, float x) where T : MonoBehaviour, new(){
		GameObject go = Body(name, x, 1, 2, 2);
		go.AddComponent<Animator>();
		return go.AddComponent<T>();
	}

	static GameObject Child(GameObject parent, string name, float y){
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(0, y, 0);
		return go;
	}
}
