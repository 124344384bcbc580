/*
 * Exercises scripts of the menu scene: the rate-us prompt, slide navigation with its click sound,
 * map unlocking and the new-location popup, the menu character's animation choice, the sound
 * display and offer setup. Several tests add a second instance after the first has acted, to check
 * what a later visit sees through PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	[Theory]
	[InlineData(24, "Remind", false)]
	[InlineData(25, "Remind", true)]
	[InlineData(25, "Decline", false)]
	[InlineData(25, "OpenGooglePage", false)]
	public void RateUsAsksFromThe25thStartThirtySecondsInUnlessDeclined(int starts, string answer, bool asksAgain)
	{
		Scene.Start("Level_00");
		PlayerPrefs.SetInt("OpenGame", starts);
		RateUs rate = Scene.Add<RateUs>(r => r.rateUsObject = Scene.Obj("rate", false));
		// 1790 frames at 1/60 s are about 29.8 s, so the prompt is not yet shown; 15 more frames
		// pass 30 s, and it is shown only when there have been at least 25 starts.
		Engine.Frame(1790);
		Assert.False(rate && rate.rateUsObject.activeSelf);
		Engine.Frame(15);
		Assert.Equal(starts >= 25, rate && rate.rateUsObject.activeSelf);
		// rate is tested as a Unity object, which is false once destroyed, so the answer is only
		// invoked while the component still exists.
		if (rate) typeof(RateUs).GetMethod(answer).Invoke(rate, null);
		RateUs again = Scene.Add<RateUs>(r => r.rateUsObject = Scene.Obj("rate", false));
		Engine.Frame();
		// A second prompt survives its first frame only when the earlier one was answered with
		// Remind at 25 starts.
		Assert.Equal(asksAgain, (bool)again);
	}

	[Fact]
	public void SlideClickCentresItsObjectWithAClickAndOpensOnlyThatLevelsInfo()
	{
		Scene.Start("Level_00");
		PlayerPrefs.SetInt("Music", 1);
		UISlides slides = Scene.Add<UISlides>(s => { s.content = (RectTransform)Scene.Tree(0); s.widthSlide = 100; }, Scene.Obj("Slides"));
		AudioMenu audio = Scene.Add<AudioMenu>(a => { a.source = Scene.Add<AudioSource>(); a.click = Scene.Clip(); }, Scene.Obj("AudioController"));
		UIClickMiniSlider mini = Scene.Add<UIClickMiniSlider>(m => m.numObject = 2);
		UIClosedLevel[] levels = Enumerable.Range(1, 2).Select(i => Scene.Add<UIClosedLevel>(l => { l.slides = slides; l.curLevel = i; l.close = Scene.Tree(1).gameObject; l.opened = Scene.Tree(1).gameObject; l.info = Scene.Tree(2, 1, false).gameObject; })).ToArray();
		Engine.Frame();
		mini.Click();
		Engine.Frame(60);
		// numObject 2 with widthSlide 100 centres the content at x = -2 × 100 = -200; with Music
		// set to 1 the click sound plays.
		Assert.Equal(-200, slides.content.anchoredPosition.x, 1);
		Assert.True(audio.source.isPlaying);
		levels[0].OpenInfo();
		levels[1].OpenInfo();
		// Opening a second level's info leaves only that one shown.
		Assert.Equal(new[] { false, true }, levels.Select(l => l.info.activeSelf));
	}

	static UILocationManager Map()
	{
		return Scene.Add<UILocationManager>(m => m.LocList = new[] { "Level_01", "Level_02", "Level_03" }.Select(n => new LocationItem { nameLevel = n, Image = Scene.Add<Image>(i => i.sprite = new Sprite()), @lock = Scene.Obj("lock") }).ToArray(), Scene.Obj("Location_Window"));
	}

	static UICheckNewLocation Popup(UILocationManager map)
	{
		return Scene.Add<UICheckNewLocation>(c => { c.window = Scene.Tree(6, 2, false).gameObject; c.openObj = Scene.Obj("open", false); c.script = map; });
	}

	[Fact]
	public void BoughtMapOpensOnTheWindowAndIsAnnouncedOnceWithAWayToIt()
	{
		Scene.Start("Level_00");
		UILocationManager map = Map();
		Engine.Frame();
		Scene.Add<IAPcompleted>().level_02();
		// Buying level_02 unlocks only the middle location, so only its lock is hidden.
		Assert.Equal(new[] { true, false, true }, map.LocList.Select(l => l.@lock.activeSelf));

		Scene.Load("Level_00");
		map = Map();
		UICheckNewLocation popup = Popup(map);
		map.gameObject.SetActive(false);
		Engine.Frame();
		Assert.True(popup.window.activeSelf);
		// On the next menu visit the popup names the bought map, Forest, in child 5 and shows that
		// location's sprite.
		Assert.Equal("Forest", Scene.Text(popup.window.transform.GetChild(5)));
		Assert.Same(map.LocList[1].Image.sprite, popup.window.transform.GetChild(2).GetChild(0).GetComponent<Image>().sprite);
		popup.WatchLocation();
		Assert.True(map.gameObject.activeSelf && popup.openObj.activeSelf);
		// WatchLocation reactivates the map window and shows only the Level_02 image.
		Assert.Equal(new[] { false, true, false }, map.LocList.Select(l => l.Image.gameObject.activeSelf));
		Engine.Frame();
		// Announced once: a popup created on a later frame stays closed.
		Assert.False(Popup(Map()).window.activeSelf);
	}

	[Fact]
	public void MenuCharacterPlaysARandomActionAfterIdleLoopsThenIdles()
	{
		Scene.Start("Level_00");
		MenuRandomActionAnim menu = Scene.Add<MenuRandomActionAnim>(m => m.anim = Scene.Add<Animator>());
		menu.EndIdleAnim();
		// The first end of the idle loop keeps actionAnim at 0; the second picks an action from 1
		// to 3, and ending the action sets it back to 0.
		Assert.Equal(0, menu.anim.GetInteger("actionAnim"));
		menu.EndIdleAnim();
		Assert.InRange(menu.anim.GetInteger("actionAnim"), 1, 3);
		menu.EndActionAnim();
		Assert.Equal(0, menu.anim.GetInteger("actionAnim"));
	}

	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void SoundDisplayFollowsTheMusicSetting(int music)
	{
		Scene.Start("Level_00");
		PlayerPrefs.SetInt("Music", music);
		UICheckSound sound = Scene.Add<UICheckSound>(s => { s.on = Scene.Obj("on"); s.off = Scene.Obj("off"); });
		Engine.Frame();
		// Exactly one of the on and off objects is shown, following Music.
		Assert.Equal(new[] { music == 1, music == 0 }, new[] { sound.on.activeSelf, sound.off.activeSelf });
	}

	[Fact]
	public void OfferStartsOnceWithItsDuration()
	{
		Scene.Start("Level_00");
		Scene.Add<InitOffer>(o => { o.nameOffer = "Offer"; o.durationOffer = 48; });
		PlayerPrefs.SetInt("Offer", 5);
		Scene.Add<InitOffer>(o => { o.nameOffer = "Offer"; o.durationOffer = 48; });
		PlayerPrefs.SetInt("Old_FirstOpen", 1);
		Scene.Add<InitOffer>(o => { o.nameOffer = "Old"; o.durationOffer = 48; });
		// The offer set to 5 keeps its value after a second InitOffer, and with Old_FirstOpen
		// already present no Old key is created.
		Assert.Equal(5, PlayerPrefs.GetInt("Offer"));
		Assert.False(PlayerPrefs.HasKey("Old"));
	}
}
