/*
 * Exercises the menu, level-selection and small UI scripts against a scripted engine that records
 * side effects such as URL opens, Java calls, level loads and sounds as strings in Engine.log.
 * Each test drives clicks, keys or messages, then asserts on that log, on PlayerPrefs and on which
 * objects are active. A scene comes either from MainMenu.Build or from a sceneBuilder delegate,
 * and one Engine.Frame runs before any click so the scripts' start-up code has run. Engine.Reset
 * separates the two halves of a test, so the later log checks don't see entries from the first
 * half.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	[Fact]
	public void MainMenuButtonsAndRateUsDialog()
	{
		MainMenuScene menu = MainMenu.Build();
		// One frame lets the menu's start-up code run before any button is clicked.
		Engine.Frame();
		MainMenu.Click(menu.MoreApps);
		MainMenu.Click(menu.FeedBack);
		MainMenu.Click(menu.PlayButton);
		Assert.Contains("OpenURL " + AdNetworkID_Android.MORE_APPS_URL, Engine.log);
		Assert.Contains("Java com.oas.emailcompose.EmailActivity.sendEmail(Feedback, com.example.policechase, 1.0, feedback@example.com)", Engine.log);
		Assert.Contains("LoadLevel 1", Engine.log);

		// With rateus preset to 2, the menu is expected to open the rate-us dialog on start and
		// reset the counter to 0.
		Engine.Reset();
		PlayerPrefs.SetInt("rateus", 2);
		menu = MainMenu.Build();
		Engine.Frame();
		Assert.True(menu.rateUsDialoge.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		MainMenu.Click(menu.PlayButton);
		MainMenu.Click(menu.MoreApps);
		MainMenu.Click(menu.FeedBack);
		// While the dialog is open, all three menu buttons are blocked, so none of the clicks may
		// log a load, a URL or a Java call.
		Assert.DoesNotContain(Engine.log, e => e.StartsWith("LoadLevel") || e.StartsWith("OpenURL") || e.StartsWith("Java"));
		// Dismissing with No hides the dialog, and Play works again.
		MainMenu.Click(menu.No);
		Assert.False(menu.rateUsDialoge.activeSelf);
		MainMenu.Click(menu.PlayButton);
		Assert.Contains("LoadLevel 1", Engine.log);
	}

	[Fact]
	public void MainMenuRateUsYesAndAndroid()
	{
		PlayerPrefs.SetInt("rateus", 2);
		// Setting the platform to Android before building turns on the Flurry session and the
		// native exit-dialog calls checked below.
		Application.platform = RuntimePlatform.Android;
		MainMenuScene menu = MainMenu.Build();
		Engine.Frame();
		Assert.Contains("Flurry.onStartSession " + AdNetworkID_Android.FLURRY_ID, Engine.log);
		Assert.Contains("Java com.unity.exitdialog.MainActivity.CreateExitDialog()", Engine.log);
		// Yes opens the store page, raises rateus to 3 and closes the dialog.
		MainMenu.Click(menu.yes);
		Assert.Contains("OpenURL market://details?id=com.example.policechase", Engine.log);
		Assert.Equal(3, PlayerPrefs.GetInt("rateus"));
		Assert.False(menu.rateUsDialoge.activeSelf);

		// Escape on Android shows an interstitial and the native exit dialog in the same frame.
		Engine.keys.Add(KeyCode.Escape);
		Engine.Frame();
		Assert.Contains("AdMob.showInterstitial", Engine.log);
		Assert.Contains("Java com.unity.exitdialog.MainActivity.ShowExitDialog()", Engine.log);
		Engine.Message(menu.gameObject, "OnApplicationQuit");
		// On quit, the end-of-session event must be logged before the session is closed, so the
		// order of the last two entries matters.
		Assert.Equal(new[] { "Flurry.logEvent End Of Session", "Flurry.onEndSession" }, Engine.log.GetRange(Engine.log.Count - 2, 2));
	}

	[Fact]
	public void LevelSelectionLoadsUnlockedLevelsOnly()
	{
		LevelSelectionSceneScript selection = null;
		// Both locks start hidden, so any lock that is active after the first frame was turned on
		// by the script.
		Engine.sceneBuilder = level =>
		{
			selection = Cam().gameObject.AddComponent<LevelSelectionSceneScript>();
			selection.LevelPictures = new[] { MainMenu.Button("Level1", -3, 0), MainMenu.Button("Level2", 0, 0) };
			selection.Locks = new[] { new GameObject("Lock1"), new GameObject("Lock2") };
			selection.Locks[0].SetActive(false);
			selection.Locks[1].SetActive(false);
			selection.Backbutton = MainMenu.Button("Back", 3, 0);
			selection.loading = new GameObject("Loading");
			selection.loading.SetActive(false);
		};
		Engine.sceneBuilder(1);
		Engine.Frame();
		// With no saved progress, the script stores levels = 1, which leaves only the first level
		// unlocked and shows lock 2.
		Assert.Equal(1, PlayerPrefs.GetInt("levels"));
		Assert.False(selection.Locks[0].activeSelf);
		Assert.True(selection.Locks[1].activeSelf);

		// Clicking the locked second level must load nothing, and Back loads level 0 only after
		// more than 20 and at most 25 frames.
		MainMenu.Click(selection.LevelPictures[1]);
		MainMenu.Click(selection.Backbutton);
		Frames(20);
		Assert.DoesNotContain(Engine.log, e => e.StartsWith("LoadLevel"));
		Frames(5);
		Assert.Contains("LoadLevel 0", Engine.log);

		GameObject loading = selection.loading;
		// Picking the unlocked first level shows the loading object, stores level = 1 and loads
		// scene 2, one above the level number.
		MainMenu.Click(selection.LevelPictures[0]);
		Assert.True(loading.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(2, Application.loadedLevel);
		selection.sound_click();
		// No clip is assigned, so the logged PlayOneShot entry ends with an empty name.
		Assert.Equal("PlayOneShot ", Engine.log[^1]);
	}

	[Fact]
	public void LoadingEventLoadsStoredLevel()
	{
		loadingevent loader = new GameObject().AddComponent<loadingevent>();
		// levelload reads levelno and loads scene 0 while the key is unset, then scene 4 once it
		// is stored.
		loader.levelload();
		PlayerPrefs.SetInt("levelno", 4);
		loader.levelload();
		Assert.Equal(new[] { "LoadLevel 0", "LoadLevel 4" }, Engine.log);
	}

	/// <summary>
	/// Puts a 100×50 sprite 10 units along z from the camera, so a press at that camera's screen
	/// centre hits it, and returns the script T added to it.
	/// </summary>
	static T SpriteButton<T>(string name, Camera cam) where T : MonoBehaviour
	{
		GameObject button = new GameObject(name);
		button.transform.position = cam.transform.position + new Vector3(0, 0, 10);
		button.AddComponent<SpriteRenderer>().sprite = new Sprite(100, 50);
		return button.AddComponent<T>();
	}

	[Fact]
	public void SpriteButtonsSwapAndClickOnRelease()
	{
		// hcamera is untagged and moved 100 units away, so the dialog button under it can only be
		// hit through that camera.
		Camera main = Cam(), hcamera = Cam("hcamera", "Untagged");
		hcamera.transform.position = new Vector3(100, 0, 0);
		Button button = SpriteButton<Button>("Button", main);
		buttonChange change = SpriteButton<buttonChange>("Change", main);
		Dailogesbutton dialogButton = SpriteButton<Dailogesbutton>("Mainmenu", hcamera);
		new GameObject("Check").AddComponent<check>();
		Sprite up = new Sprite(100, 50), down = new Sprite(100, 50);
		button.texture1 = dialogButton.texture1 = change.btnOrignal = up;
		button.texture2 = dialogButton.texture2 = change.btnSelect = down;
		int clicks = 0;
		button.TouchDown_Click_Event += () => clicks++;
		dialogButton.Touch_down_click += () => clicks++;
		Vector3 centre = new Vector3(400, 240, 0);

		// A press at the centre swaps every button to its pressed sprite; a release elsewhere
		// restores the normal sprite and fires no click.
		Mouse(centre, true);
		Assert.All(new Component[] { button, change, dialogButton }, b => Assert.Same(down, b.GetComponent<SpriteRenderer>().sprite));
		Mouse(new Vector3(10, 10, 0), false);
		Assert.Same(up, button.GetComponent<SpriteRenderer>().sprite);
		Assert.Same(up, change.GetComponent<SpriteRenderer>().sprite);
		Assert.Equal(0, clicks);
		// A press and release over the buttons fires the click events of both the button and the
		// dialog button once each.
		Mouse(centre, true);
		Mouse(centre, false);
		Assert.Equal(2, clicks);
		Assert.Contains("Log works", Engine.log);
	}

	[Fact]
	public void MybuttonHitsOnlyTheNearestButton()
	{
		Camera main = Cam(), other = Cam("Other", "Untagged");
		new GameObject().AddComponent<Mybutton>();
		// Both buttons start at the same place; moving one 20 units back keeps it on the same ray
		// behind the other, so only the nearer one counts as hit.
		GameObject near = MainMenu.Button("Near", 0, 0), far = MainMenu.Button("Far", 0, 0);
		far.transform.position = new Vector3(0, 0, 20);
		Engine.Frame();
		Engine.mousePosition = main.WorldToScreenPoint(near.transform.position);
		Assert.True(Mybutton.HitChecker(near));
		Assert.False(Mybutton.HitChecker(far));
		// With a camera argument the hit test projects through that camera, and the zero mouse
		// position misses.
		Assert.True(Mybutton.HitChecker(near, other));
		Engine.mousePosition = Vector3.zero;
		Assert.False(Mybutton.HitChecker(near, other));
	}

	[Fact]
	public void UtilsAndMultiResolutionScaleToTheScreen()
	{
		// At 1280×720 the expected results scale x by 1.6 (400 → 640) and y by 1.5 (240 → 360).
		Screen.width = 1280;
		Screen.height = 720;
		Assert.Equal(640, Utils.getX(400));
		Assert.Equal(360, Utils.percY(240));
		Assert.False(new Utils().isBackKeyPressed());
		Engine.keys.Add(KeyCode.Escape);
		Assert.True(new Utils().isBackKeyPressed());

		GameObject a = new GameObject(), b = new GameObject(), c = new GameObject();
		a.transform.localPosition = b.transform.localPosition = c.transform.localPosition = new Vector3(3, 1, 0);
		// a and b scale themselves in the first frame; c has neither script and is moved only by
		// the static MultiScaleX call.
		a.AddComponent<MultiResGameObject>();
		b.AddComponent<SpriteRenderer>();
		b.AddComponent<MultiresolutionObject>();
		Engine.Frame();
		MultiresolutionObject.MultiScaleX(c);
		foreach (GameObject o in new[] { a, b })
		{
			// 1.0667 is the x factor over the y factor, 1.6 / 1.5, and the position 3 × 1.0667
			// gives the 3.2 checked below.
			Assert.Equal(1.0667f, o.transform.localScale.x, 3);
			Assert.Equal(1, o.transform.localScale.y);
		}
		foreach (GameObject o in new[] { a, b, c })
			Assert.Equal(3.2f, o.transform.localPosition.x, 3);
	}

	[Fact]
	public void WarningMoneyMoveAndAppInstance()
	{
		warning panel = new GameObject().AddComponent<warning>();
		panel.deactivate();
		Assert.False(panel.gameObject.activeSelf);
		MoneyMove money = Cam().gameObject.AddComponent<MoneyMove>();
		money.cashsound = new AudioClip { name = "cash" };
		money.Soundplay();
		Assert.Equal("PlayOneShot cash", Engine.log[^1]);
		money.Remove();
		Assert.False(money.gameObject.activeSelf);
		// Repeated calls to sharedInstance must return the same object.
		Assert.Same(AppInstance.sharedInstance(), AppInstance.sharedInstance());
	}
}
