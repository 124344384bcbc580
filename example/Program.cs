// The start. The engine would load the boot scene; this does its part: it builds the boot scene
// (Init and FirstSplash with the objects they are given) and runs frames until the menu is active,
// or, on a first start, until the tutorial's bike screen shows. There it presses the bike button
// named on the command line (ChooseBMX, ChooseMTB or ChooseScooter) and runs on until the tutorial
// level is active. Saved preferences last from one start to the next.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

string button = args.Length > 0 ? args[0] : "ChooseBMX";
if (button != "ChooseBMX" && button != "ChooseMTB" && button != "ChooseScooter")
{
	Console.WriteLine("usage: Example [ChooseBMX|ChooseMTB|ChooseScooter]");
	return 2;
}
string saves = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TrickBikeGame");
Engine.Reset(saves);
Console.WriteLine("Saved preferences: " + saves);

var boot = new GameObject("Init");
boot.SetActive(false);
boot.AddComponent<Init>().host = "localhost";
var splash = boot.AddComponent<FirstSplash>();
splash.progresFill = new GameObject("ProgressFill").AddComponent<Image>();
splash.progresFill.fillAmount = 0;
splash.loadingScreen = new GameObject("LoadingScreen");
splash.tutorialScreen = new GameObject("TutorialScreen");
splash.tutorialScreen.SetActive(false);
boot.SetActive(true);

int frame = 0;
while (Application.loadedLevelName == "Boot" && !splash.tutorialScreen.activeSelf && frame < 3000)
{
	Engine.Frame();
	frame++;
}
Console.WriteLine("Frame " + frame + ": scene " + Application.loadedLevelName + ", launch " + PlayerPrefs.GetInt("OpenGame") + ", login " + Player.login);
if (splash.tutorialScreen.activeSelf)
{
	Console.WriteLine("Bike screen shown at " + Mathf.RoundToInt(splash.progresFill.fillAmount * 100) + "% loaded; pressing " + button);
	typeof(FirstSplash).GetMethod(button).Invoke(splash, null);
	while (Application.loadedLevelName == "Boot" && frame < 6000)
	{
		Engine.Frame();
		frame++;
	}
	Console.WriteLine("Frame " + frame + ": scene " + Application.loadedLevelName + ", bike " + PlayerPrefs.GetInt("Bike") + ", articles " + string.Join(",", Player.bArticle));
}
return Application.loadedLevelName == "Boot" ? 1 : 0;
