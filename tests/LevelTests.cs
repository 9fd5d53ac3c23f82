/*
 * Builds a minimal level around GameController on the main camera, then drives it with frames,
 * clicks, touches and mouse input. It checks the static flags, the saved prefs and the recorded
 * scene loads, ad calls, sounds and draws. The other tests set up the Timer, GameManager, Enemy,
 * PoliceScript, MoveAround, RotateArrow, the dialog and camera-switch scripts, the passenger
 * detector, coins and the life box on their own objects. Several tests call Engine.Reset partway
 * through, so a later part starts from an empty scene with cleared prefs.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
	/// <summary>
	/// Reassigned by every Level call, so asserts always refer to the latest controller.
	/// </summary>
	GameController game;

	// The level's main camera with GameController, its buttons in view, dialogs, texts and timer
	// display, in level scene 2 unless a later one is set.
	GameController Level()
	{
		// Keeps a level set beforehand (3, 4, 11) and lifts anything lower to 2.
		Application.loadedLevel = System.Math.Max(Application.loadedLevel, 2);
		Camera cam = Cam();
		game = cam.gameObject.AddComponent<GameController>();
		game.Hcamera = cam;
		string[] names = { "Pause", "Resume", "Menu", "Restart", "Next", "RestartDialog", "MenuDialog", "Fire", "CameraButton" };
		// Index i gives x = i % 3 * 3 - 3 and y = i / 3 * 2 - 2, spreading the nine buttons over x
		// -3, 0, 3 and y -2, 0, 2. For example, Fire (i = 7) lands at (0, 2).
		GameObject[] b = names.Select((n, i) => MainMenu.Button(n, i % 3 * 3 - 3, i / 3 * 2 - 2)).ToArray();
		(game.Pausebutton, game.ResumeButton, game.MainMenu, game.Restart, game.Nextbutton) = (b[0], b[1], b[2], b[3], b[4]);
		(game.RestartGameDailog, game.Mainmenudialog, game.fireButton, game.CameraButton) = (b[5], b[6], b[7], b[8]);
		game.PauseDialoge = new GameObject("PauseDialog");
		game.Gamedialoge = new GameObject("GameDialog");
		game.Gamedialoge.AddComponent<SpriteRenderer>();
		game.InsideCamera = new GameObject("Inside");
		foreach (GameObject o in new[] { game.PauseDialoge, game.Gamedialoge, game.InsideCamera })
			o.SetActive(false);
		game.MoneyScore = new GameObject("Money").AddComponent<TextMesh>();
		game.TimeScore = new GameObject("Time").AddComponent<TextMesh>();
		(game.ThiefEscaped, game.civilianKilled) = (new Sprite(1, 1), new Sprite(1, 1));
		(game.Fail, game.Win) = (new AudioClip { name = "Fail" }, new AudioClip { name = "Win" });
		game.muzzleTransform = new GameObject("Muzzle").transform;
		game.controls = new GameController.Controls { FireButton = new Texture2D(100, 100) { name = "Fire" } };
		new GameObject("TimerDisplay").AddComponent<TextMesh>();
		// The first frame runs the controller's start-up.
		Engine.Frame();
		return game;
	}

	[Fact]
	public void GameControllerStartsTheLevel()
	{
		// Both flags and the fog are set beforehand, so the asserts show that start-up clears the
		// flags and sets fog density to 0.
		GameController.isPaused = GameController.isGameover = true;
		RenderSettings.fogDensity = 0.5f;
		Level();
		Assert.False(GameController.isPaused || GameController.isGameover);
		Engine.Frame();
		// The looping sound is checked only after a second frame.
		Assert.True(game.audio.loop && game.audio.isPlaying);
		Assert.Equal(0, RenderSettings.fogDensity);
		Assert.Equal(20, GameController.timePerLevel.Length);
		Assert.NotNull(GameObject.Find("TimerGame").GetComponent<Timer>());
		Assert.Equal((TextAnchor.MiddleLeft, 13f), (game.TimeScore.anchor, game.TimeScore.characterSize));
		// Level 2 starts the display at 90.
		Assert.Equal("90", GameObject.Find("TimerDisplay").GetComponent<TextMesh>().text);

		Engine.Reset();
		Application.loadedLevel = 4;
		Level();
		// In level 4, after 100 one-second frames the display reads 51 and the game is not over.
		Frames(100, 1);
		Assert.False(GameController.isGameover);
		Assert.Equal("51", GameObject.Find("TimerDisplay").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void GameControllerButtons()
	{
		Application.loadedLevel = 3;
		Application.platform = RuntimePlatform.Android;
		// Each scene load builds a fresh Level(), which reassigns game, so clicks after a load
		// reach the new buttons.
		Engine.sceneBuilder = level => Level();
		Level();
		MainMenu.Click(game.Pausebutton);
		Assert.True(GameController.isPaused && game.PauseDialoge.activeSelf);
		// Pausing stops time, and the camera button has no effect while paused.
		Assert.Equal(0, Time.timeScale);
		MainMenu.Click(game.CameraButton);
		Assert.False(game.InsideCamera.activeSelf);
		MainMenu.Click(game.ResumeButton);
		Assert.False(GameController.isPaused || game.PauseDialoge.activeSelf);
		Assert.Equal(1, Time.timeScale);
		MainMenu.Click(game.CameraButton);
		Assert.True(game.InsideCamera.activeSelf);
		MainMenu.Click(game.CameraButton);
		Assert.False(game.InsideCamera.activeSelf);

		Engine.log.Clear();
		MainMenu.Click(game.Restart);
		MainMenu.Click(game.Pausebutton);
		MainMenu.Click(game.Nextbutton);
		Assert.Equal(1, Time.timeScale);
		MainMenu.Click(game.RestartGameDailog);
		MainMenu.Click(game.MainMenu);
		MainMenu.Click(game.Mainmenudialog);
		MainMenu.Click(game.Mainmenudialog);
		// The expected entries pair up with the clicks: Restart gives an interstitial and
		// LoadLevel 3, and Pause then Next gives an interstitial and LoadLevel 4, with time scale
		// back at 1. The restart dialog gives the LeadBolt call and LoadLevel 4. Main Menu and
		// each main-menu dialog click give LoadLevel 0. Sound, log and draw entries are filtered
		// out.
		Assert.Equal(new[] { "AdMob.showInterstitial", "LoadLevel 3", "AdMob.showInterstitial", "LoadLevel 4", "LeadBolt.LoadInterstitial", "LoadLevel 4", "LoadLevel 0", "LoadLevel 0", "LoadLevel 0" },
		             Engine.log.Where(e => !e.StartsWith("PlayOneShot") && !e.StartsWith("Play ") && !e.StartsWith("Log") && !e.StartsWith("Draw")));
		// Both prefs read 2 after this run of clicks.
		Assert.Equal((2, 2), (PlayerPrefs.GetInt("rateus"), PlayerPrefs.GetInt("ad_flag")));
	}

	[Fact]
	public void FiringHitsFinishAndTouchShootsBullets()
	{
		Level();
		game.muzzleTransform.position = new Vector3(0, -50, 0);
		// The target sits 8 units in front of the muzzle. Firing at it untagged leaves the game
		// running; once it is tagged Finish, firing ends the game.
		GameObject target = MainMenu.Button("Thief", 0, -50);
		target.transform.position = new Vector3(0, -50, 8);
		MainMenu.Click(game.fireButton);
		Assert.False(GameController.isGameover);
		target.tag = "Finish";
		MainMenu.Click(game.fireButton);
		Assert.True(GameController.isGameover);

		Engine.Reset();
		Level();
		game.muzzleTransform.position = new Vector3(1, 2, 3);
		// The fire texture from controls is drawn on the GUI.
		Assert.Contains("DrawTexture Fire", Engine.log);
		Engine.Touch(new Vector2(700, 100), TouchPhase.Began);
		// A touch at (700, 100) held for 11 frames spawns a bullet at the muzzle moving at 150
		// along z.
		Frames(11);
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		Assert.Equal(new Vector3(1, 2, 3), bullet.transform.position);
		Assert.Equal(new Vector3(0, 0, 150), bullet.rigidbody.velocity);
		Engine.touches.Clear();
		Engine.Touch(new Vector2(700, 100), TouchPhase.Ended);
		// After the touch ends, 125 frames remove the bullet and every BulletDestroyer.
		Frames(125);
		Assert.Null(Object.FindObjectOfType(typeof(BulletDestroyer)));
		Assert.True(bullet == null);
	}

	[Fact]
	public void GameOverMessagesShowTheEndDialog()
	{
		Application.loadedLevel = 3;
		PlayerPrefs.SetInt("levels", 2);
		// With the levels pref at 2 in level 3, message 7 does not end the game even after 200
		// frames.
		Level().GameOverMessage(7);
		Frames(200);
		Assert.False(GameController.isGameover || game.Gamedialoge.activeSelf);
		// Message 2 is the win: the game ends and the Win one-shot is the last log entry.
		game.GameOverMessage(2);
		Assert.True(GameController.isGameover);
		Assert.Equal("PlayOneShot Win", Engine.log[^1]);
		// The end dialog is still hidden after 140 frames and shows within 20 more, with Next
		// visible. The levels pref rises to 3, money reads 1000, time shows the saved seconds and
		// time is stopped.
		Frames(140);
		Assert.False(game.Gamedialoge.activeSelf);
		Frames(20);
		Assert.True(game.Gamedialoge.activeSelf && game.Nextbutton.activeSelf);
		Assert.Equal((3, "1000", PlayerPrefs.GetInt("time") + " Sec", 0f), (PlayerPrefs.GetInt("levels"), game.MoneyScore.text, game.TimeScore.text, Time.timeScale));

		Engine.Reset();
		Application.loadedLevel = 11;
		// In level 11, message 3 shows the civilian-killed sprite without Next and leaves money
		// and the Score pref at 0.
		Level().GameOverMessage(3);
		Frames(101);
		Assert.Same(game.civilianKilled, game.Gamedialoge.GetComponent<SpriteRenderer>().sprite);
		Assert.False(game.Nextbutton.activeSelf);
		Assert.Equal(("0", 0), (game.MoneyScore.text, PlayerPrefs.GetInt("Score")));

		Engine.Reset();
		// In the default level 2, message 1 shows the thief-escaped sprite with money 0 and time
		// stopped.
		Level().GameOverMessage(1);
		Frames(101);
		Assert.Same(game.ThiefEscaped, game.Gamedialoge.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(("0", 0f), (game.MoneyScore.text, Time.timeScale));
	}

	[Fact]
	public void TimerCountsDownPausesAndEndsTheGame()
	{
		Level();
		Timer timer = GameObject.Find("TimerGame").GetComponent<Timer>();
		TextMesh display = GameObject.Find("TimerDisplay").GetComponent<TextMesh>();
		Frames(20, 0.5f);
		int elapsed = timer.GetElapsedTime();
		// Twenty half-second frames make 10 seconds; the 9-to-10 range allows for the frame
		// counted at start.
		Assert.InRange(elapsed, 9, 10);
		Assert.Equal((90 - elapsed).ToString(), display.text);
		Assert.Equal(elapsed, PlayerPrefs.GetInt("time"));
		timer.pause();
		// Ten paused frames leave the elapsed time unchanged.
		Frames(10, 0.5f);
		timer.resume();
		Assert.Equal(elapsed, timer.GetElapsedTime());
		timer.Increment(3);
		// Increment(3) lowers the elapsed time by 3 and Decrement(2) raises it by 2, giving
		// elapsed - 1 in all.
		Assert.Equal(elapsed - 3, timer.GetElapsedTime());
		timer.Decrement(2);
		Assert.Equal(elapsed - 1, timer.GetElapsedTime());
		// Another 100 seconds pass the 90-second limit: the game ends and Fail plays exactly once.
		Frames(200, 0.5f);
		Assert.True(GameController.isGameover);
		Assert.Single(Engine.log, "PlayOneShot Fail");
	}

	[Fact]
	public void GameManagerBoardsParksAndLeaves()
	{
		Camera cam = Cam();
		GameManager manager = cam.gameObject.AddComponent<GameManager>();
		SmoothFollow follow = cam.gameObject.AddComponent<SmoothFollow>();
		SmoothFollow manSign = new GameObject("PoliceMansign").AddComponent<SmoothFollow>();
		GameObject carSign = new GameObject("PoliceCarsign");
		manager.controllerCamera = cam.gameObject;
		manager.SwitchView = MainMenu.Button("Board", 0, 0);
		manager.SwitchView.transform.parent = cam.transform;
		(manager.policeMan, manager.joysticks, manager.policeCar) = (new GameObject("Man"), new GameObject("Sticks"), new GameObject("Car"));
		manager.policeCar.AddComponent<Rigidbody>();
		(manager.enemyGangster, manager.EnemyMapSign) = (new GameObject("Gangster"), new GameObject("EnemySign"));
		manager.enemyGangster.SetActive(false);
		manager.EnemyMapSign.SetActive(false);
		manager.Policeparking = MainMenu.Button("Parking", 0, 0);
		manager.Policeparking.transform.position = new Vector3(50, -3, 50);
		manager.Policeparking.transform.localScale = new Vector3(10, 1, 10);
		manager.policeMan.transform.position = new Vector3(0, 1, 50);
		manager.policeCar.transform.position = new Vector3(5, 0, 50);
		Engine.Frame();
		// With the man about 5 units from the car, the board button stays hidden; at (3, 1, 50),
		// about 2.2 units away, it shows after one frame.
		Assert.False(manager.SwitchView.activeSelf);
		manager.policeMan.transform.position = new Vector3(3, 1, 50);
		Engine.Frame();
		Click(manager.SwitchView, cam);
		// Boarding hides the man, joysticks, car sign and button. The camera and the man's sign
		// then follow the car.
		Assert.False(manager.policeMan.activeSelf || manager.joysticks.activeSelf || carSign.activeSelf || manager.SwitchView.activeSelf);
		Assert.True(GameManager.isplayerActive && manager.EnemyMapSign.activeSelf);
		Assert.Equal((manager.policeCar.transform, manager.policeCar.transform), (follow.target, manSign.target));
		// The camera sits at the car's (5, 0, 50) plus (0, 5, -10).
		Assert.Equal(new Vector3(5, 5, 40), cam.transform.position);

		// The car is moved above the parking box, which is centred at (50, -3, 50) and scaled 10
		// wide.
		manager.policeCar.transform.position = new Vector3(50, 0, 50);
		Engine.Frame();
		Assert.True(manager.SwitchView.activeSelf && manager.enemyGangster.activeSelf && GameManager.isParked);
		Assert.True(manager.policeCar.rigidbody.isKinematic);
		Click(manager.SwitchView, cam);
		Assert.True(manager.policeMan.activeSelf && !GameManager.isplayerActive);
		// Leaving the parked car puts the man at the car's x plus 5.5 and makes the camera follow
		// him again.
		Assert.Equal(new Vector3(55.5f, 1, 50), manager.policeMan.transform.position);
		Assert.Same(manager.policeMan.transform, follow.target);
	}

	[Fact]
	public void EnemyWalksRunsFallsAndIsCaught()
	{
		Level();
		GameObject enemyObject = new GameObject("Enemy");
		CharacterController cc = enemyObject.AddComponent<CharacterController>();
		cc.isGrounded = true;
		Animator animator = enemyObject.AddComponent<Animator>();
		Enemy enemy = enemyObject.AddComponent<Enemy>();
		Vector3 a = new Vector3(0, 0, 4), b = new Vector3(4, 0, 4);
		enemy.Waypoints = new[] { new GameObject(), new GameObject() };
		enemy.Waypoints[0].transform.position = a;
		enemy.Waypoints[1].transform.position = b;
		(enemy.speed, enemy.Enemyprefab, enemy.EnemyMan) = (10, new GameObject("Caught"), new GameObject("Cop"));
		// The cop is placed 100 units away so the enemy is not caught during the patrol.
		enemy.EnemyMan.transform.position = new Vector3(100, 0, 0);
		var path = Enumerable.Range(0, 30).Select(i => { Engine.Frame(0.1f); return enemy.transform.position; }).ToList();
		int atB = path.FindIndex(p => Vector3.Distance(p, b) < 1.5f);
		// Over 30 tenth-second frames the enemy reaches b and later comes back near a. While
		// grounded it stays at y 0.
		Assert.True(atB > 0 && path.Skip(atB).Any(p => Vector3.Distance(p, a) < 1.5f));
		Assert.All(path, p => Assert.Equal(0, p.y));

		GameManager.isParked = true;
		cc.isGrounded = false;
		// Once the car is parked the enemy runs at speed 6; ungrounded, it drops 1 unit in one
		// 0.1-second frame.
		Engine.Frame(0.1f);
		Assert.True(animator.GetBool("ToRun"));
		Assert.Equal(6, enemy.speed);
		Assert.Equal(-1, enemy.transform.position.y, 3);
		// Putting the cop on the enemy destroys the enemy, ends the game and spawns a copy of the
		// caught prefab.
		enemy.EnemyMan.transform.position = enemy.transform.position;
		Engine.Frame();
		Assert.True(enemy == null && GameController.isGameover);
		Assert.NotNull(GameObject.Find("Caught(Clone)"));
	}

	[Fact]
	public void PoliceScriptAndMoveAroundFollowTheJoysticks()
	{
		Joystick stick = new GameObject("Stick").AddComponent<Joystick>();
		stick.touchZone = new Rect(0, 0, 200, 200);
		GameObject man = new GameObject("Man");
		CharacterController cc = man.AddComponent<CharacterController>();
		cc.isGrounded = true;
		UnityEngine.Animation anim = man.AddComponent<UnityEngine.Animation>();
		anim.AddClip("walk", 10);
		anim.AddClip("Run", 10);
		PoliceScript police = man.AddComponent<PoliceScript>();
		(police.joyStickLeft, police.speed) = (stick, 5);
		stick.enabled = false;
		stick.position = new Vector2(0, 0.5f);
		// While the stick is disabled, 11 frames bring its position back to zero.
		Frames(11, 0.1f);
		Assert.Equal(new Vector2(0, 0), stick.position);
		stick.enabled = Engine.mouseHeld = true;
		float z = man.transform.position.z;
		// In a 200-pixel zone, mouse y 150 moves the man 0.5 forward walking, y 190 moves him 1
		// forward running and y 50 moves him 0.5 back walking, each per 0.1-second frame.
		foreach ((float y, float step, string clip) in new[] { (150f, 0.5f, "walk"), (190f, 1f, "Run"), (50f, -0.5f, "walk") })
		{
			Engine.mousePosition = new Vector3(100, y, 0);
			Engine.Frame(0.1f);
			Assert.Equal(z += step, man.transform.position.z, 3);
			Assert.True(anim.IsPlaying(clip));
		}
		Engine.mousePosition = new Vector3(190, 100, 0);
		Engine.Frame(0.1f);
		// Mouse x 190 at mid height turns the man to a yaw of 2.5 and stops the walk clip.
		Assert.Equal(2.5f, man.transform.eulerAngles.y, 3);
		Assert.False(anim.IsPlaying("walk"));
		cc.isGrounded = false;
		Engine.Frame(0.1f);
		Assert.Equal(-1, man.transform.position.y, 3);

		Engine.Reset();
		Joystick left = new GameObject("Left") { tag = "LeftJoystick" }.AddComponent<Joystick>();
		Joystick right = new GameObject("Right") { tag = "RightJoystick" }.AddComponent<Joystick>();
		(left.touchZone, right.touchZone) = (new Rect(0, 0, 200, 200), new Rect(600, 0, 200, 200));
		GameObject mover = new GameObject("Mover");
		mover.AddComponent<UnityEngine.Animation>().AddClip("Take 001", 1);
		mover.AddComponent<MoveAround>();
		// The touch at (190, 190) falls in the left zone and the one at (700, 10) in the right
		// zone.
		Engine.Touch(new Vector2(190, 190), TouchPhase.Began);
		Engine.Touch(new Vector2(700, 10), TouchPhase.Began);
		Frames(2);
		Vector3 before = mover.transform.position;
		Engine.Frame();
		// After two frames, one frame moves the mover 0.1 along x and z and turns it to 359.1
		// degrees while the clip plays.
		Assert.Equal(new Vector3(0.1f, 0, 0.1f), mover.transform.position - before);
		Assert.Equal(360 - 0.9f, mover.transform.eulerAngles.y, 3);
		Assert.True(mover.animation.IsPlaying("Take 001"));
		// Moving the left touch to (100, 10) makes z drop 0.1 per frame.
		Engine.touches[0] = new Touch { position = new Vector2(100, 10), phase = TouchPhase.Moved };
		Engine.Frame();
		before = mover.transform.position;
		Engine.Frame();
		Assert.Equal(-0.1f, mover.transform.position.z - before.z, 3);
	}

	[Fact]
	public void RotateArrowSteersWhileTouched()
	{
		RotateArrow arrows = new GameObject().AddComponent<RotateArrow>();
		(arrows.lefttex, arrows.Right) = (new Texture2D(100, 100) { name = "left" }, new Texture2D(100, 100) { name = "right" });
		GameManager.isplayerActive = false;
		Engine.Frame();
		// Nothing is drawn while the player is not active.
		Assert.DoesNotContain("DrawTexture left", Engine.log);
		GameManager.isplayerActive = true;
		foreach ((float x, float sign) in new[] { (70f, -1f), (200f, 1f) })
		{
			Engine.Touch(new Vector2(x, 100), TouchPhase.Began);
			Frames(5);
			// Holding x 70 for five frames steers -0.5, and x 200 steers +0.5; ending the touch
			// returns steering to 0.
			Assert.Equal(sign * 0.5f, RotateArrow.SteeringEular, 3);
			Engine.touches.Clear();
			Engine.Touch(new Vector2(x, 100), TouchPhase.Ended);
			Engine.Frame();
			Assert.Equal(0, RotateArrow.SteeringEular);
		}
		Engine.touches.Clear();
		Engine.Touch(new Vector2(70, 100), TouchPhase.Began);
		Frames(5);
		Engine.touches.Clear();
		// The touch begins at x 70 but ends at x 400, and steering still returns to 0.
		Engine.Touch(new Vector2(400, 100), TouchPhase.Ended);
		Frames(2);
		Assert.Equal(0, RotateArrow.SteeringEular);
		Assert.Contains("DrawTexture left", Engine.log);
		Assert.Contains("DrawTexture right", Engine.log);
	}

	[Fact]
	public void PauseDialogCameraSwitchAndPassengerScene()
	{
		Camera cam = Cam();
		DialogsScripts dialogs = cam.gameObject.AddComponent<DialogsScripts>();
		(dialogs.hcamera, dialogs.pausebutton, dialogs.pausedalog) = (cam, MainMenu.Button("Pause", -3, 0), new GameObject("PauseDialog"));
		CameraSwitch cameraSwitch = cam.gameObject.AddComponent<CameraSwitch>();
		(cameraSwitch.hcamera, cameraSwitch.insidecamera) = (cam, new GameObject("Inside"));
		GameObject switchButton = MainMenu.Button("cameraSwitch1", 3, 0);
		Engine.Frame();
		Assert.False(dialogs.pausedalog.activeSelf);
		Click(dialogs.pausebutton, cam);
		Assert.True(dialogs.pausedalog.activeSelf);
		Click(switchButton, cam);
		// The first switch click shows the inside camera and sets the static wasInner flag; the
		// second hides it again.
		Assert.True(cameraSwitch.insidecamera.activeSelf && CameraSwitch.wasInner);
		Click(switchButton, cam);
		Assert.False(cameraSwitch.insidecamera.activeSelf);

		Detectioncustom detector = new GameObject("Detector").AddComponent<Detectioncustom>();
		detector.transform.position = new Vector3(0, 5, 100);
		(detector.maincam, detector.sidecam) = (new GameObject().AddComponent<Camera>(), new GameObject().AddComponent<Camera>());
		detector.target = MainMenu.Button("Stop", 0, 0);
		detector.target.transform.position = new Vector3(0, 0, 100);
		detector.Passengers = new GameObject("Passengers");
		detector.Passengers.AddComponent<UnityEngine.Animation>().AddClip("walking animation", 1);
		// The detector hangs 5 units above the stop. After 7.5 seconds the passengers show at z
		// 1.5 with the side camera on; 1.5 seconds later the view reverts.
		Frames(15, 0.5f);
		Assert.True(detector.Passengers.activeSelf && detector.sidecam.enabled && !detector.maincam.enabled);
		Assert.Equal(1.5f, detector.Passengers.transform.position.z, 3);
		Frames(3, 0.5f);
		Assert.False(detector.Passengers.activeSelf || detector.sidecam.enabled);
		Assert.True(detector.maincam.enabled);
	}

	[Fact]
	public void CoinsAreCollectedOrExpireAndLifeBoxBlinks()
	{
		GameObject parent = new GameObject("Coins");
		parent.AddComponent<UnityEngine.Animation>().AddClip("CoinCollisionAnimation", 1);
		CoinScript coin = new GameObject("Coin").AddComponent<CoinScript>();
		coin.transform.parent = parent.transform;
		coin.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
		coin.IsRotate = true;
		int ticks = 0;
		coin.Coin_Tick += q => ticks += q;
		PlayerPrefs.SetInt("sound", 1);
		Frames(2);
		// Two 0.02-second frames turn the coin 4 degrees, 2 a frame.
		Assert.Equal(4, coin.transform.eulerAngles.y, 3);
		Engine.Message(coin.gameObject, "OnTriggerEnter", coin.collider);
		Engine.Message(coin.gameObject, "OnTriggerEnter", coin.collider);
		// The second trigger is ignored, so the tick handler runs once and the grab sound is
		// recorded once.
		Assert.Equal(1, ticks);
		Assert.True(parent.animation.IsPlaying("CoinCollisionAnimation"));
		Assert.Single(Engine.log, e => e.EndsWith("CoinGrab"));
		Assert.Contains("Play CoinGrab", Engine.log);
		Frames(6);
		// After the grab the coin turns from 4 to 46 degrees in six frames, 7 a frame.
		Assert.Equal(46, coin.transform.eulerAngles.y, 3);
		Frames(2);
		Assert.False(coin.gameObject.activeSelf);

		CoinScript other = new GameObject("Other").AddComponent<CoinScript>();
		other.transform.parent = new GameObject("Lane").transform;
		GameObject timers = new GameObject("Timers");
		timers.SetActive(false);
		// The coin's timer lives on an inactive object and is set to one second.
		other.SetTimer(timers.AddComponent<Timer>());
		other.GetTimer().SetTimeDuration(1);
		Frames(2, 0.4f);
		Assert.True(other.gameObject.activeSelf);
		Engine.Frame(0.4f);
		// The coin is still active after 0.8 seconds; at 1.2 seconds it and its parent are both
		// inactive.
		Assert.False(other.gameObject.activeSelf || other.transform.parent.gameObject.activeSelf);

		SpritesheetAnimation lifeBox = new GameObject().AddComponent<SpritesheetAnimation>();
		Engine.Frame();
		lifeBox.Animate(1, timers);
		Frames(10, 0.1f);
		// Animate(1, ...) draws the life box2 frame during the first second; the second second
		// draws only the plain life box.
		Assert.Contains("DrawTexture life box2", Engine.log);
		Engine.log.Clear();
		Frames(10, 0.1f);
		Assert.All(Engine.log, e => Assert.Equal("DrawTexture life box", e));
		// Deactivated, the life box draws nothing.
		lifeBox.SetActive(false);
		Engine.log.Clear();
		Engine.Frame();
		Assert.Empty(Engine.log);

		Engine.Reset();
		Level();
		GameObject blinkTimer = new GameObject("BlinkTimer");
		blinkTimer.AddComponent<Timer>();
		lifeBox = new GameObject().AddComponent<SpritesheetAnimation>();
		Engine.Frame();
		lifeBox.Animate(3, blinkTimer);
		Frames(10, 0.1f);
		// In a level, animating for 3 seconds does not end the game within one second of frames.
		Assert.False(GameController.isGameover);
		Assert.Contains("DrawTexture life box2", Engine.log);
	}
}
