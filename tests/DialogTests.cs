using System;
using UnityEngine;
using Xunit;

// Calls a dialog's OnGUI from a behaviour's OnGUI, as the dialog's callers do.
public class DialogHost : MonoBehaviour
{
	/// <summary>
	/// Set by Run to the dialog's own OnGUI, so the dialog runs inside a behaviour's GUI pass.
	/// </summary>
	public Action gui;
	void OnGUI() => gui();
}

public class DialogTests : EngineTest
{
	/// <summary>
	/// Shared by all handlers of one test; a fresh test instance starts it empty.
	/// </summary>
	string clicked = "";

	// Nothing is drawn before show; then the art is drawn and each point (x, y in 800x480 GUI
	// units, just inside a button's top left) is clicked in turn.
	void Run(Action onGui, Action show, string art, params float[] clicks)
	{
		// One frame runs before show, and the DoesNotContain check proves the hidden dialog draws
		// no texture.
		new GameObject("Host").AddComponent<DialogHost>().gui = onGui;
		Engine.Frame();
		Assert.DoesNotContain(Engine.log, e => e.StartsWith("DrawTexture"));
		show();
		for (int i = 0; i < clicks.Length; i += 2)
			Engine.Click(new Vector3(clicks[i] + 5, 480 - clicks[i + 1] - 5, 0));
		// Checked after the clicks, since any frame after show records the art.
		Assert.Contains("DrawTexture " + art, Engine.log);
	}

	[Fact]
	public void ConfirmationExitDialog()
	{
		ConfirmationExitDialog d = new ConfirmationExitDialog();
		d.Exit_Button_Yes_OnClick += () => clicked += "yes ";
		d.Exit_Button_No_OnClick += () => clicked += "no ";
		// No sits at x 430 and Yes at x 240, so clicking in that order yields "no yes ".
		Run(d.OnGUI, d.Show, "Dialog_Exit", 430, 310, 240, 310);
		Assert.Equal("no yes ", clicked);
	}

	[Fact]
	public void ConfirmationRestartDialog()
	{
		ConfirmationRestartDialog d = new ConfirmationRestartDialog();
		d.Restart_Button_Yes_OnClick += () => clicked += "yes ";
		d.Restart_Button_No_OnClick += () => clicked += "no ";
		Run(d.OnGUI, d.Show, "Dialog_Restart", 423, 310, 240, 310);
		Assert.Equal("no yes ", clicked);
	}

	[Fact]
	public void GameOverDialog()
	{
		Application.loadedLevel = 5;
		PlayerPrefs.SetInt("cash_level1", 300);
		PlayerPrefs.SetInt("coins_level1", 7);
		PlayerPrefs.SetInt("time", 42);
		GameOverDialog d = new GameOverDialog();
		d.Button_Restart_OnClick += () => clicked += "restart ";
		d.Button_MainMenu_OnClick += () => clicked += "menu ";
		d.Button_Next_OnClick += () => clicked += "next ";
		// Show(2) draws the timeup art; the Main Menu spot is at x 205 and the Restart spot at x
		// 465.
		Run(d.OnGUI, () => d.Show(2), "timeup dialog", 205, 340, 465, 340);
		Assert.Equal("menu restart ", clicked);
		// The last three log entries are the labels of the cash, coins and time values stored
		// above.
		Assert.Equal(new[] { "Label 300", "Label 7", "Label 42" }, Engine.log.GetRange(Engine.log.Count - 3, 3));
		d.Show(1);
		// Screen y 135 is GUI y 345; the three spots fire menu, restart and next in turn.
		foreach (float x in new[] { 195, 334.9f, 478 })
			Engine.Click(new Vector3(x + 5, 135, 0));
		Assert.Equal("menu restart menu restart next ", clicked);
		Assert.Contains("DrawTexture gamecomplete dialog", Engine.log);
		Assert.Contains("Label 2", Engine.log);
		// At loaded level 23, a click at the Next spot (478 + 5) adds nothing to clicked, as the
		// final assert shows.
		Application.loadedLevel = 23;
		Engine.Click(new Vector3(483, 135, 0));
		d.Show(0);
		// The log is cleared so that the next frame's first entry is the art chosen by Show(0).
		Engine.log.Clear();
		Engine.Frame();
		Assert.Equal("DrawTexture gameover dialog", Engine.log[0]);
		Assert.Equal("menu restart menu restart next ", clicked);
	}

	[Fact]
	public void GamePauseDialog()
	{
		GamePauseDialog d = new GamePauseDialog();
		d.Button_MainMenu_OnClick += () => clicked += "menu ";
		d.Button_Restart_OnClick += () => clicked += "restart ";
		d.Button_Resume_OnClick += () => clicked += "resume ";
		// The three buttons share y 270; clicking from right to left gives resume, restart, menu.
		Run(d.OnGUI, d.Show, "Dialog_Pause", 465, 270, 330, 270, 195, 270);
		Assert.Equal("resume restart menu ", clicked);
	}

	[Fact]
	public void LevelLockedDialog()
	{
		LevelLockedDialog d = new LevelLockedDialog();
		d.sound_click += () => clicked += "ok ";
		Run(d.OnGUI, d.Show, "Dialog_Level_Locked", 325, 310);
		Assert.Equal("ok ", clicked);
		// Clicking OK also hides the dialog.
		Assert.False(d.isShown);
	}

	[Fact]
	public void NoCoinsDialog()
	{
		NoCoinsDialog d = new NoCoinsDialog();
		d.NoCoins_Button_Morecoins_OnClick += () => clicked += "more ";
		d.NoCoins_Button_Later_OnClick += () => clicked += "later ";
		Run(d.OnGUI, d.Show, "Dialog_NoCoins", 210, 305, 440, 305);
		Assert.Equal("later more ", clicked);
	}

	[Fact]
	public void NotEnoughCashDialog()
	{
		NotEnoughCashDialog d = new NotEnoughCashDialog();
		d.NoCash_Button_Ok_OnClick += () => clicked += "ok ";
		Run(d.OnGUI, d.Show, "Dialog_Not_Enough_Cash", 340, 290);
		Assert.Equal("ok ", clicked);
		Assert.False(d.isShown);
	}

	[Fact]
	public void NotEnoughCoinsDialog()
	{
		NotEnoughCoinsDialog d = new NotEnoughCoinsDialog();
		Run(d.OnGUI, d.Show, "Dialog_Not_Enough_Coins", 340, 305);
		// No handler is attached; only the hiding after OK is checked.
		Assert.False(d.isShown);
	}

	[Fact]
	public void RateUsDialog()
	{
		RateUsDialog d = new RateUsDialog();
		d.RateUs_Button_Sure_OnClick += () => clicked += "sure ";
		d.RateUs_Button_Later_OnClick += () => clicked += "later ";
		Run(d.OnGUI, d.Show, "rate us", 450, 310, 213, 310);
		Assert.Equal("later sure ", clicked);
	}

	[Fact]
	public void UnlockCarDialog()
	{
		UnlockCarDialog d = new UnlockCarDialog();
		d.UnlockCar_Yes_OnClick += () => clicked += "yes ";
		d.UnlockCar_No_OnClick += () => clicked += "no ";
		Run(d.OnGUI, d.Show, "Dialog_Unlock", 240, 305, 450, 305);
		Assert.Equal("no yes ", clicked);
	}

	[Fact]
	public void ControlHelp()
	{
		control_help d = new control_help();
		d.button_k += () => clicked += "ok ";
		Run(d.OnGUI, d.showed, "help", 450, 305);
		Assert.Equal("ok ", clicked);
	}

	[Fact]
	public void Licence()
	{
		licence d = new licence();
		d.On_Ok_Click += () => clicked += "ok ";
		Run(d.OnGUI, d.show, "learner", 240, 285);
		Assert.Equal("ok ", clicked);
	}

	[Fact]
	public void ImageEffectsTweenGizmosAndCollisions()
	{
		// Each effect on the camera blits once per frame. The material's floats come out sorted by
		// key, so the expected strings list them alphabetically. Twirl's angle 50 is the effect's
		// own value, while Vortex's 30 is set here.
		Camera cam = Cam();
		cam.gameObject.AddComponent<SepiaToneEffect>();
		cam.gameObject.AddComponent<TwirlEffect>();
		cam.gameObject.AddComponent<VortexEffect>().angle = 30;
		GameObject pulse = new GameObject("Pulse");
		pulse.AddComponent<Animation>();
		Frames(10, 0.05f);
		Assert.Contains("Blit SepiaToneEffect", Engine.log);
		Assert.Contains("Blit TwirlEffect _Angle=50 _CenterX=0.5 _CenterY=0.5 _RadiusX=0.3 _RadiusY=0.3", Engine.log);
		Assert.Contains("Blit VortexEffect _Angle=30 _CenterX=0.5 _CenterY=0.5 _RadiusX=0.4 _RadiusY=0.4", Engine.log);
		// After ten 0.05-second frames the pulse's x scale lies between 0.63 and 0.64; twelve
		// frames later y is back between 0.9 and 1.
		Assert.InRange(pulse.transform.localScale.x, 0.63f, 0.64f);
		Frames(12, 0.05f);
		Assert.InRange(pulse.transform.localScale.y, 0.9f, 1);

		GameObject path = new GameObject("Path");
		path.AddComponent<PathShow>();
		for (int i = 0; i < 3; i++)
			new GameObject().transform.parent = path.transform;
		// Moves one child to z 5, so the two expected lines join children at the origin and then
		// reach (0, 0, 5).
		path.transform.GetComponentsInChildren<Transform>()[3].localPosition = new Vector3(0, 0, 5);
		Engine.log.Clear();
		Engine.Message(path, "OnDrawGizmos");
		Assert.Equal(new[] { "DrawLine (0, 0, 0) (0, 0, 0)", "DrawLine (0, 0, 0) (0, 0, 5)" }, Engine.log);

		GameObject body = new GameObject("Body") { tag = "Collider" };
		body.AddComponent<CollisionDetection>();
		Collider other = new GameObject("Wall").AddComponent<Collider>();
		// The contact's thisCollider is a collider on the body itself, and otherCollider is the
		// wall's.
		Engine.Message(body, "OnCollisionEnter", new Collision { collider = other, contacts = new[] { new ContactPoint { thisCollider = body.AddComponent<Collider>(), otherCollider = other } } });
		Engine.Message(body, "OnCollisionExit", new Collision());
		// Only the third and fourth log entries are compared: the enter line with names and tags,
		// then the exit line.
		Assert.Equal(new[] { "Log Body     Collider     Wall    Untagged", "Log Exit Stay" }, Engine.log.GetRange(2, 2));
	}
}
