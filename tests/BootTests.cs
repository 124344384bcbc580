/*
 * Drives a first and then a later start of the game through Init and FirstSplash, checking the
 * prefs seeded on first start, the tutorial bike choice and the scene each start reaches.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BootTests
{
	static FirstSplash Boot()
	{
		GameObject boot = Scene.Obj("Init", false);
		boot.AddComponent<Init>();
		var splash = boot.AddComponent<FirstSplash>();
		splash.progresFill = Scene.Add<Image>(i => i.fillAmount = 0);
		splash.tutorialScreen = Scene.Obj("Bikes", false);
		boot.SetActive(true);
		return splash;
	}

	[Theory]
	[InlineData("ChooseBMX", "10", 2)]
	[InlineData("ChooseMTB", "20", 1)]
	[InlineData("ChooseScooter", "50", 5)]
	public void FirstStartChoosesABikeForTheTutorialThenLaterStartsGoToTheMenu(string button, string article, int bike)
	{
		Scene.Start();
		FirstSplash splash = Boot();
		Assert.Equal(Crypt.Encrypt("100"), PlayerPrefs.GetString("BIKE_7"));
		Assert.True(PlayerPrefs.HasKey("CompleteMission_11_9"));
		Assert.True(Scene.Until(() => splash.tutorialScreen.activeSelf));
		Assert.Equal("Boot", Application.loadedLevelName);
		// Calls the chosen button handler by name through reflection, so each data row picks a
		// different bike.
		typeof(FirstSplash).GetMethod(button).Invoke(splash, null);
		Assert.True(Scene.Until(() => Application.loadedLevelName == "Level_07", 5));
		Assert.True(Player.checkBArticle(article));
		Assert.Equal(bike, PlayerPrefs.GetInt("Bike"));
		Assert.Equal(1, PlayerPrefs.GetInt("Tutor"));

		// Resetting the engine with the same data folder keeps the saved prefs, so the second Boot
		// is treated as a returning start that goes to the menu and counts OpenGame as 2.
		Engine.Reset(Application.persistentDataPath);
		Boot();
		Assert.True(Scene.Until(() => Application.loadedLevelName == "Level_00", 20));
		Assert.Equal(2, PlayerPrefs.GetInt("OpenGame"));
		Assert.False(PlayerPrefs.HasKey("new user"));
	}
}
