using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	[Fact]
	public void MainMenuButtonsAndRateUsDialog()
	{
		MainMenuScene menu = MainMenu.Build();
		Engine.Frame();
		MainMenu.Click(menu.MoreApps);
		MainMenu.Click(menu.FeedBack);
		MainMenu.Click(menu.PlayButton);
		Assert.Contains("OpenURL " + AdNetworkID_Android.MORE_APPS_URL, Engine.log);
		Assert.Contains("Java com.oas.emailcompose.EmailActivity.sendEmail(Feedback, com.example.policechase, 1.0, feedback@example.com)", Engine.log);
		Assert.Contains("LoadLevel 1", Engine.log);

		Engine.Reset();
		PlayerPrefs.SetInt("rateus", 2);
		menu = MainMenu.Build();
		Engine.Frame();
		Assert.True(menu.rateUsDialoge.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("rateus"));
		MainMenu.Click(menu.PlayButton);
		MainMenu.Click(menu.MoreApps);
		Assert.DoesNotContain("LoadLevel 1", Engine.log);
		Assert.DoesNotContain("OpenURL " + AdNetworkID_Android.MORE_APPS_URL, Engine.log);
		MainMenu.Click(menu.No);
		Assert.False(menu.rateUsDialoge.activeSelf);
		MainMenu.Click(menu.PlayButton);
		Assert.Contains("LoadLevel 1", Engine.log);
	}
}
