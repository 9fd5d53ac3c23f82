using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : EngineTest
{
	GameController game;

	// The level's main camera with GameController, its buttons in view, dialogs, texts and timer display.
	GameController Level()
	{
		Camera cam = Cam();
		game = cam.gameObject.AddComponent<GameController>();
		game.Hcamera = cam;
		string[] names = { "Pause", "Resume", "Menu", "Restart", "Next", "RestartDialog", "MenuDialog", "Fire", "CameraButton" };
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
		Engine.Frame();
		return game;
	}

	[Fact]
	public void GameControllerStartsTheLevel()
	{
		GameController.isPaused = GameController.isGameover = true;
		RenderSettings.fogDensity = 0.5f;
		Level();
		Assert.False(GameController.isPaused || GameController.isGameover);
		Engine.Frame();
		Assert.True(game.audio.loop && game.audio.isPlaying);
		Assert.Equal(0, RenderSettings.fogDensity);
		Assert.Equal(20, GameController.timePerLevel.Length);
		Assert.NotNull(GameObject.Find("TimerGame").GetComponent<Timer>());
		Assert.Equal((TextAnchor.MiddleLeft, 13f), (game.TimeScore.anchor, game.TimeScore.characterSize));
		Assert.Equal("90", GameObject.Find("TimerDisplay").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void GameControllerButtons()
	{
		Application.loadedLevel = 3;
		Application.platform = RuntimePlatform.Android;
		Engine.sceneBuilder = level => Level();
		Level();
		MainMenu.Click(game.Pausebutton);
		Assert.True(GameController.isPaused && game.PauseDialoge.activeSelf);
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
		Assert.Equal(new[] { "AdMob.showInterstitial", "LoadLevel 3", "AdMob.showInterstitial", "LoadLevel 4", "LeadBolt.LoadInterstitial", "LoadLevel 4", "LoadLevel 0", "LoadLevel 0", "LoadLevel 0" },
		             Engine.log.Where(e => !e.StartsWith("PlayOneShot") && !e.StartsWith("Play ") && !e.StartsWith("Log") && !e.StartsWith("Draw")));
		Assert.Equal((2, 2), (PlayerPrefs.GetInt("rateus"), PlayerPrefs.GetInt("ad_flag")));
	}

	[Fact]
	public void FiringHitsFinishAndTouchShootsBullets()
	{
		Level();
		game.muzzleTransform.position = new Vector3(0, -50, 0);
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
		Assert.Contains("DrawTexture Fire", Engine.log);
		Engine.Touch(new Vector2(700, 100), TouchPhase.Began);
		Frames(11);
		GameObject bullet = GameObject.Find("Bullet(Clone)");
		Assert.Equal(new Vector3(1, 2, 3), bullet.transform.position);
		Assert.Equal(new Vector3(0, 0, 150), bullet.rigidbody.velocity);
		Engine.touches.Clear();
		Engine.Touch(new Vector2(700, 100), TouchPhase.Ended);
		Frames(125);
		Assert.Null(Object.FindObjectOfType(typeof(BulletDestroyer)));
		Assert.True(bullet == null);
	}

	[Fact]
	public void GameOverMessagesShowTheEndDialog()
	{
		Application.loadedLevel = 3;
		PlayerPrefs.SetInt("levels", 2);
		Level().GameOverMessage(7);
		Frames(200);
		Assert.False(GameController.isGameover || game.Gamedialoge.activeSelf);
		game.GameOverMessage(2);
		Assert.True(GameController.isGameover);
		Assert.Equal("PlayOneShot Win", Engine.log[^1]);
		Frames(140);
		Assert.False(game.Gamedialoge.activeSelf);
		Frames(20);
		Assert.True(game.Gamedialoge.activeSelf && game.Nextbutton.activeSelf);
		Assert.Equal((3, "1000", PlayerPrefs.GetInt("time") + " Sec", 0f), (PlayerPrefs.GetInt("levels"), game.MoneyScore.text, game.TimeScore.text, Time.timeScale));

		Engine.Reset();
		Application.loadedLevel = 11;
		Level().GameOverMessage(3);
		Frames(101);
		Assert.Same(game.civilianKilled, game.Gamedialoge.GetComponent<SpriteRenderer>().sprite);
		Assert.False(game.Nextbutton.activeSelf);
		Assert.Equal("1000", game.MoneyScore.text);

		Engine.Reset();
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
		Assert.InRange(elapsed, 9, 10);
		Assert.Equal((90 - elapsed).ToString(), display.text);
		Assert.Equal(elapsed, PlayerPrefs.GetInt("time"));
		timer.pause();
		Frames(10, 0.5f);
		timer.resume();
		Assert.Equal(elapsed, timer.GetElapsedTime());
		timer.Increment(3);
		Assert.Equal(elapsed - 3, timer.GetElapsedTime());
		timer.Decrement(2);
		Assert.Equal(elapsed - 1, timer.GetElapsedTime());
		Frames(200, 0.5f);
		Assert.True(GameController.isGameover);
		Assert.Single(Engine.log, "PlayOneShot Fail");
	}
}
