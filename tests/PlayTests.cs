/*
 * Tests for the play scene of map W1M1. xUnit runs the constructor before each test: it sets world
 * 1, map 1, builds the scene, runs one frame and keeps the monkey and GameController.instance.
 * Tests make contacts with Scenes.Touch, advance time with Engine.Frame and Engine.Run, and then
 * check score, hearts, texts, game status, positions or the loaded scene name. Helper and
 * GameController._gameStatus are static and shared, which is why the assembly attribute turns off
 * parallel test runs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one shared scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The play scene of map W1M1 as the example builds it, after its first frame.</summary>
public class PlayTests {
	readonly Monkey monkey;
	readonly GameController game;

	public PlayTests(){
		Helper.currentPlayWorld = 1;
		Helper.currentPlayMap = 1;
		monkey = Scenes.Play();
		Engine.Frame();
		game = GameController.instance;
	}

	Rigidbody2D body {
		get { return monkey.rigidbody2D; }
	}

	static GameObject Find(string name){
		return GameObject.Find(name);
	}

	/// <summary>
	/// Reports a contact between the monkey and the scene object with the given name.
	/// </summary>
	void Touch(string name){
		Scenes.Touch(monkey.gameObject, name);
	}

	/// <summary>
	/// The enemy must carry either a Boxer or a Penguin; if it has no Boxer,
	/// GetComponent&lt;Penguin&gt;() is used without a null check.
	/// </summary>
	static bool IsDead(GameObject enemy){
		Boxer boxer = enemy.GetComponent<Boxer>();
		return boxer != null ? boxer.isDie : enemy.GetComponent<Penguin>().isDie;
	}

	[Fact]
	public void MonkeyJumpsFromTheGroundOnlyAndMovesUpToMaxSpeedWhileRunning(){
		// The first Jump starts from the ground. After 0.1 s in the air a second Jump leaves the
		// jump flag false.
		monkey.Jump();
		Engine.Frame();
		Assert.True(body.velocity.y > 0);
		Engine.Run(0.1f);
		monkey.Jump();
		Assert.False(monkey.jump);
		// The monkey is stopped and placed at (0, 1, 0) so the running checks start from rest.
		body.velocity = Vector2.zero;
		monkey.transform.position = new Vector3(0, 1, 0);

		monkey.MoveRight();
		Engine.Run(1);
		// Holding right for one second reaches exactly maxSpeed.
		Assert.Equal(monkey.maxSpeed, body.velocity.x);
		Assert.True(monkey.facingRight);
		monkey.MoveLeft();
		Engine.Frame();
		Assert.False(monkey.facingRight);
		// Facing left is shown by a negative x scale.
		Assert.True(monkey.transform.localScale.x < 0);
		monkey.ReleaseButton();
		Engine.Frame();
		Assert.Equal(0, body.velocity.x);

		// Once the status is FINISH, MoveRight leaves h at 0, so input is ignored.
		GameController._gameStatus = GameController.FINISH;
		monkey.MoveRight();
		Assert.Equal(0, monkey.h);
	}

	[Fact]
	public void PickupsScoreTimesTheWorldAndAFullHeartStaysInPlace(){
		// In world 2, the banana and coin together score 2 × 85 = 170. A heart pickup with 3
		// hearts changes nothing and stays in the scene; with 2 hearts it adds 40 (170 to 210),
		// brings hearts back to 3 and is removed.
		Helper.currentPlayWorld = 2;
		Touch("banana");
		Touch("coin");
		Assert.Equal(2 * 85, game.score);
		Assert.Equal("170", game.txtScore.text);
		Assert.Equal("1", game.txtBanana.text);
		Assert.Equal("1", game.txtCoin.text);
		Assert.Null(Find("coin"));
		Touch("hp");
		Assert.Equal(170, game.score);
		Assert.NotNull(Find("hp"));
		game.numHeart = 2;
		Touch("hp");
		Assert.Equal(210, game.score);
		Assert.Equal("3", game.txtNumHeart.text);
		Assert.Null(Find("hp"));
	}

	[Theory]
	[InlineData("boxer")]
	[InlineData("feind")]
	[InlineData("penguin")]
	[InlineData("kame")]
	[InlineData("croc")]
	[InlineData("bird")]
	public void HitCostsAHeartAndProtectsForThreeSeconds(string name){
		// Any enemy hit costs a heart (3 to 2) and turns on the secure shield. croc and bird
		// survive the contact; the others die. While the shield is on, touching croc costs
		// nothing. After 3 s the shield is off and bird takes the next heart.
		GameObject enemy = Find(name);
		Touch(name);
		Assert.Equal(2, game.numHeart);
		Assert.Equal("2", game.txtNumHeart.text);
		Assert.True(monkey.secure.activeSelf);
		if(name != "croc" && name != "bird")
			Assert.True(IsDead(enemy));
		Touch("croc");
		Assert.Equal(2, game.numHeart);
		Engine.Run(3);
		Assert.False(monkey.secure.activeSelf);
		Touch("bird");
		Assert.Equal(1, game.numHeart);
	}

	[Theory]
	[InlineData("croc")]
	[InlineData("water")]
	[InlineData("blade")]
	public void NoHeartsOrTheDeadLayerOrARaisedBladeKillAndGameOverFollowsTwoSecondsLater(string name){
		// Three deaths are tested: croc with 0 hearts, water, and the blade once raised. Touching
		// the blade at the start, while it is down, leaves the game RUNNING; after 2.1 s it is up.
		// Each death sets FINISH and launches the monkey at 60 upward; the scene is still W1M1 at
		// 1.9 s and chooseLevel by 2.1 s.
		if(name == "croc")
			game.numHeart = 0;
		if(name == "blade"){
			Touch("blade");
			Assert.Equal(GameController.RUNNING, GameController._gameStatus);
			Engine.Run(2.1f);
		}
		Touch(name);
		Assert.Equal(GameController.FINISH, GameController._gameStatus);
		Assert.Equal(60, body.velocity.y);
		Engine.Run(1.9f);
		Assert.Equal("W1M1", Application.loadedLevelName);
		Engine.Run(0.2f);
		Assert.Equal("chooseLevel", Application.loadedLevelName);
	}

	[Fact]
	public void ItemBoxScoresOnceWhenHitFromBelowWhileRising(){
		// In world 3 a plain touch scores nothing. After a jump, while the monkey rises, the first
		// touch gives 60 (3 × 20) and the repeat adds nothing.
		Helper.currentPlayWorld = 3;
		Touch("item");
		Assert.Equal(0, game.score);
		monkey.Jump();
		Engine.Frame();
		Touch("item");
		Touch("item");
		Assert.Equal(60, game.score);
		Assert.True(Find("item").GetComponent<CoinBox>().isHited);
	}

	[Fact]
	public void FlagRaisesAndLevelClearSavesStarsUnlocksTheNextMapAndAddsTheTotal(){
		// Clearing map 3 with 2 hearts and score 100 works as follows. The firework is placed 10
		// above the flag. The flag reaches y 6 after 1.2 s. The scene switches between 2.4 s and
		// 2.5 s. Clearing also stores 2 stars in Helper and PlayerPrefs, unlocks map 4 and adds
		// 100 to the total.
		Helper.currentUnlockedWorld = 1;
		Helper.currentUnlockedMap = 3;
		Helper.currentPlayMap = 3;
		Helper.stars["starW1M3"] = 0;
		game.numHeart = 2;
		game.score = 100;
		int total = Helper.GetTotalScore();
		Transform flag = Find("flag").transform;
		Touch("flag");
		Assert.Equal(GameController.FINISH, GameController._gameStatus);
		Assert.Equal(10, flag.Find("endFireWork(Clone)").localPosition.y);
		Engine.Run(1.2f);
		Assert.Equal(6, flag.position.y, 3);
		Engine.Run(1.2f);
		Assert.Equal("W1M1", Application.loadedLevelName);
		Engine.Run(0.1f);
		Assert.Equal("chooseLevel", Application.loadedLevelName);
		Assert.Equal(2, Helper.stars["starW1M3"]);
		Assert.Equal(2, PlayerPrefs.GetInt("starW1M3"));
		Assert.Equal(4, Helper.currentUnlockedMap);
		Assert.Equal(4, PlayerPrefs.GetInt("currentUnlockedMap"));
		Assert.Equal(total + 100, Helper.GetTotalScore());
	}

	[Theory]
	[InlineData(12, 12, 0, 2, 1, 1)]
	[InlineData(1, 4, 3, 1, 4, 3)]
	public void LevelClearKeepsTheBestStarsAndUnlocksOnlyAfterTheLatestMap(int map, int unlockedMap, int starsBefore, int world, int nextMap, int starsAfter){
		// Row 1: clearing the last map, 12, with 0 hearts gives 1 star and unlocks world 2, map 1,
		// with all twelve star keys of world 2 created. Row 2: replaying map 1 while map 4 is
		// unlocked keeps the earlier 3 stars and leaves the unlock unchanged.
		Helper.currentUnlockedWorld = 1;
		Helper.currentUnlockedMap = unlockedMap;
		Helper.currentPlayMap = map;
		Helper.stars["starW1M" + map] = starsBefore;
		game.numHeart = 0;
		game.LevelClear();
		Assert.Equal(starsAfter, Helper.stars["starW1M" + map]);
		Assert.Equal(world, Helper.currentUnlockedWorld);
		Assert.Equal(nextMap, Helper.currentUnlockedMap);
		Assert.True(Enumerable.Range(1, 12).All(m => Helper.stars.ContainsKey("starW" + world + "M" + m)));
	}

	[Fact]
	public void EnemiesPatrolTheirRangeBothWaysFacingTheirWay(){
		// Over 600 frames, every frame in which an enemy moves must match its scale: moving right
		// means a negative x scale. Each enemy must move both ways within its range. bird's range
		// starts 10 left of its start; penguin and kame span 10, the others 20; 0.001 allows for
		// float drift.
		string[] names = { "bear", "bird", "boxer", "croc", "penguin", "feind", "kame" };
		Transform[] enemies = names.Select(n => Find(n).transform).ToArray();
		float[] start = enemies.Select(t => t.position.x).ToArray();
		float[] min = start.ToArray(), max = start.ToArray();
		bool[] left = new bool[names.Length], right = new bool[names.Length];
		for(int frame = 0; frame < 600; frame++){
			float[] before = enemies.Select(t => t.position.x).ToArray();
			Engine.Frame();
			for(int i = 0; i < names.Length; i++){
				float x = enemies[i].position.x;
				if(x != before[i])
					Assert.Equal(x > before[i], enemies[i].localScale.x < 0);
				right[i] |= x > before[i];
				left[i] |= x < before[i];
				min[i] = System.Math.Min(min[i], x);
				max[i] = System.Math.Max(max[i], x);
			}
		}
		for(int i = 0; i < names.Length; i++){
			float from = names[i] == "bird" ? start[i] - 10 : start[i];
			float amount = names[i] == "penguin" || names[i] == "kame" ? 10 : 20;
			Assert.True(left[i] && right[i], names[i]);
			Assert.InRange(min[i], from - 0.001f, from + amount);
			Assert.InRange(max[i], from, from + amount + 0.001f);
		}
	}

	[Theory]
	[InlineData("boxer")]
	[InlineData("feind")]
	[InlineData("penguin")]
	[InlineData("kame")]
	public void StompWhileFallingScoresAndKillsAndTheDeadAreHarmless(string name){
		// The stomp check uses the objChecker child. Rising at 5 scores nothing; falling at -5
		// scores 100 (2 × 50) once. A dead enemy then costs no heart and is gone within 2.2 s.
		Helper.currentPlayWorld = 2;
		GameObject enemy = Find(name);
		GameObject checker = monkey.transform.Find("objChecker").gameObject;
		body.velocity = new Vector2(0, 5);
		Scenes.Touch(checker, enemy);
		Assert.Equal(0, game.score);
		body.velocity = new Vector2(0, -5);
		Scenes.Touch(checker, enemy);
		Scenes.Touch(checker, enemy);
		Assert.Equal(100, game.score);
		Assert.True(IsDead(enemy));
		Touch(name);
		Assert.Equal(3, game.numHeart);
		Engine.Run(2.2f);
		Assert.Null(Find(name));
	}

	[Fact]
	public void DeadLayerKillsAnEnemy(){
		GameObject boxer = Find("boxer");
		Scenes.Touch(boxer, "water");
		Assert.True(IsDead(boxer));
	}

	[Fact]
	public void PlatformMovesOnYWithinARangeCentredOnItsStart(){
		// Over 650 frames x stays at 110 while y swings between 3 − amountY/2 and 3 + amountY/2,
		// checked to three decimals.
		Transform platform = Find("platform").transform;
		float min = 3, max = 3;
		for(int frame = 0; frame < 650; frame++){
			Engine.Frame();
			Assert.Equal(110, platform.position.x);
			min = System.Math.Min(min, platform.position.y);
			max = System.Math.Max(max, platform.position.y);
		}
		float half = platform.GetComponent<MovingPlatform>().amountY / 2;
		Assert.Equal(3 - half, min, 3);
		Assert.Equal(3 + half, max, 3);
	}

	[Fact]
	public void BladeRisesAfterTwoSecondsStaysUpThreeAndRepeats(){
		// Timeline: down at 1.9 s and up at 2.1 s; y is 1.35 at 2.6 s; down again by 5.1 s with y
		// back at 1 by 5.6 s; up again by 9.1 s.
		Stock blade = Find("blade").GetComponent<Stock>();
		Engine.Run(1.9f);
		Assert.False(blade.isActive);
		Engine.Run(0.2f);
		Assert.True(blade.isActive);
		Engine.Run(0.5f);
		Assert.Equal(1.35f, blade.transform.position.y, 3);
		Engine.Run(2.5f);
		Assert.False(blade.isActive);
		Engine.Run(0.5f);
		Assert.Equal(1, blade.transform.position.y, 3);
		Engine.Run(3.5f);
		Assert.True(blade.isActive);
	}

	[Fact]
	public void CameraEasesTowardTheMonkeyNotBelowZeroOnlyWhileRunning(){
		// The camera moves a tenth of the way toward a target clamped at 0. Toward x 50 it gets 5,
		// so it started at 0. Toward x -50 the target is clamped to 0: 5 + (0 − 5) × 0.1 = 4.5,
		// and y becomes y × 0.9. After FINISH, x stays at 4.5.
		Transform camera = Find("camera").transform;
		float y = camera.position.y;
		monkey.transform.position = new Vector3(50, 20, 0);
		Engine.Frame();
		Assert.Equal(5, camera.position.x, 3);
		Assert.Equal(y + (20 - y) * 0.1f, camera.position.y, 3);
		y = camera.position.y;
		monkey.transform.position = new Vector3(-50, -50, 0);
		Engine.Frame();
		Assert.Equal(4.5f, camera.position.x, 3);
		Assert.Equal(y * 0.9f, camera.position.y, 3);
		GameController._gameStatus = GameController.FINISH;
		Engine.Frame();
		Assert.Equal(4.5f, camera.position.x, 3);
	}
}
