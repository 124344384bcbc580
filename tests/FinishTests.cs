/*
 * Tests the end-of-run screens. Run builds a GUI-tagged Score whose mission list has one entry per
 * flag in done, and Finish builds a UIFinishLevel with placeholder trees and four purchase
 * objects; each test then steps frames to check rewards, texts, layout and counters.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FinishTests
{
	static Score Run(int score, params bool[] done)
	{
		return Scene.Add<Score>(s =>
		{
			s.gameObject.tag = "GUI";
			s.curScore = score;
			s.completedOnGame = done;
			s.mission = Scene.Add<MissionOnLevel>(m => m.curMission = done.Select(d => new Mission { nameTrick = "trick" }).ToArray());
		});
	}

	static UIFinishLevel Finish(UnityAds ads)
	{
		return Scene.Add<UIFinishLevel>(f =>
		{
			f.root = (RectTransform)Scene.Tree(3);
			f.rootList = Scene.Tree(8, 2);
			f.substrate = (RectTransform)Scene.Tree(5);
			f.title = Scene.Add<Text>();
			f.ads = ads;
			f.IAPstunts = Scene.Obj("stunts", false);
			f.IAPallBikes = Scene.Obj("bikes", false);
			f.IAPallMaps = Scene.Obj("maps", false);
			f.setPosIfAllBought = Scene.Obj("bought", false);
		});
	}

	[Fact]
	public void FinishPaysEachRowAndAWatchedAdDoublesTheCashOnce()
	{
		Scene.Start("Level_01");
		Run(1234, true, true, true, true);
		UnityAds ads = Scene.Add<UnityAds>();
		UIFinishLevel finish = Finish(ads);
		UIFinishLevelSecondPart second = Scene.Add<UIFinishLevelSecondPart>(p =>
		{
			p.finishScreenScript = finish;
			p.cashText = Scene.Add<Text>();
			Scene.Add<CounterNum>(c => c.scr = p.cashText, p.cashText.gameObject);
			p.btnDoubleCashDisable = Scene.Obj("disable", false);
			p.raitingImgFill = Scene.Add<Image>(i => i.fillAmount = 0);
			p.raitingText = Scene.Add<Text>();
			p.ads = ads;
		});
		Engine.Frame();
		Assert.Equal("Park", finish.title.text);
		Assert.Equal(7, finish.rootList.childCount);
		// The seven row values sum to the cash expected next: 4 × 100 + 123 + 50 + 80 = 653.
		Assert.Equal(new[] { "100", "100", "100", "100", "123", "50", "80" }, Enumerable.Range(0, 7).Select(i => Scene.Text(finish.rootList.GetChild(i).GetChild(5))));
		Assert.Equal(653, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1234, Player.raiting);
		Assert.Equal(1234, PlayerPrefs.GetInt("BestResults_Level_01"));
		Assert.Equal(-390, finish.substrate.anchoredPosition.y);
		Assert.Equal(75, finish.root.anchoredPosition.y);
		// Exactly one of the four purchase objects is expected to be shown.
		Assert.Single(new[] { finish.IAPstunts, finish.IAPallBikes, finish.IAPallMaps, finish.setPosIfAllBought }, o => o.activeSelf);
		Engine.Frame(20);
		Assert.Equal("+1234", second.raitingText.text);
		// Twenty frames in, the cash counter is still counting up, so its text lies strictly
		// between 0 and 653.
		Assert.InRange(int.Parse(second.cashText.text), 1, 652);
		ads.ShowRewardedAd();
		Engine.Frame(100);
		// The watched ad doubles the run's cash once: 653 × 2 = 1306, both in PlayerPrefs and on
		// the counter, and the double-cash button is then disabled.
		Assert.Equal(1306, PlayerPrefs.GetInt("Cash"));
		Assert.Equal("+1306", second.cashText.text);
		Assert.True(second.btnDoubleCashDisable.activeSelf);
		Assert.Equal(734f / 1500, second.raitingImgFill.fillAmount, 2);
	}

	[Fact]
	public void EditorPlayPaysOnlyTheAdDoubledCashWithoutBestScore()
	{
		Scene.Start("EditorPlay");
		PlayerPrefs.SetString("Editor_Name_0", "My map");
		PlayerPrefs.SetInt("BestResults_EditorPlay", 5000);
		Run(1000, false);
		UnityAds ads = Scene.Add<UnityAds>();
		UIFinishLevel finish = Finish(ads);
		// The button under root child 2 is the one expected to become non-interactable after the
		// ad.
		Scene.Add<Button>(null, finish.root.GetChild(2).gameObject);
		Engine.Frame();
		Assert.Equal("My map", finish.title.text);
		// In EditorPlay nothing is paid when the run ends; the 40 in allCash is only credited once
		// the ad has been watched.
		Assert.Equal(0, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(40, finish.allCash);
		ads.ShowRewardedAd();
		Engine.Frame(3);
		Assert.Equal(40, PlayerPrefs.GetInt("Cash"));
		Assert.False(finish.root.GetChild(2).GetComponent<Button>().interactable);
	}

	[Fact]
	public void MissionsDoneBeforeOrInThisRunShowFull()
	{
		Scene.Start("Level_01");
		PlayerPrefs.SetInt("CurrentLevel", 2);
		PlayerPrefs.SetInt("CompleteMission_0_2", 1);
		Score run = Run(0, false, true, false);
		UICheckMission check = Scene.Add<UICheckMission>(c => { c.script = run.mission; c.scr = run; c.img = Enumerable.Range(0, 3).Select(i => Scene.Add<Image>()).ToArray(); });
		Engine.Frame();
		// Mission 0 was completed earlier (CompleteMission_0_2 for current level 2) and mission 1
		// in this run, so both show full alpha while mission 2 is dimmed to 0.3.
		Assert.Equal(new[] { 1f, 1f, 0.3f }, check.img.Select(i => i.color.a));
	}

	[Fact]
	public void MissionPopupOpensAndClosesSeventyStepsLater()
	{
		Scene.Start("Level_01");
		PlayerPrefs.SetInt("Tutor", 0);
		UICompletedMission popup = Scene.Add<UICompletedMission>(p =>
		{
			p.open = Scene.Add<AnimManager>(a => a.anim = Scene.Add<Animator>(), Scene.Obj("open", false));
			p.close = Scene.Add<AnimManager>(a => a.anim = Scene.Add<Animator>(), Scene.Obj("close", false));
		});
		popup.Visual();
		Assert.True(popup.open.gameObject.activeSelf);
		// The close animation object is still hidden 83 frames after Visual and shown by frame 85.
		Engine.Frame(83);
		Assert.False(popup.close.gameObject.activeSelf);
		Engine.Frame(2);
		Assert.True(popup.close.gameObject.activeSelf);
	}

	[Fact]
	public void TrickPauseShowsTheChosenControlsAndMarksClosedTricks()
	{
		Scene.Start("Level_01");
		PlayerPrefs.SetInt("GameControllers", 1);
		UIClosedTrickPause pause = Scene.Add<UIClosedTrickPause>(p => { p.content = Scene.Tree(5, 2); p.guideObj = Scene.Objs(2); });
		pause.Open();
		pause.CloseTrick(3);
		// GameControllers set to 1 selects the second guide object; CloseTrick(3) marks row 3 by
		// showing its child 4.
		Assert.Equal(new[] { false, true }, pause.guideObj.Select(o => o.activeSelf));
		Assert.True(pause.content.GetChild(3).GetChild(4).gameObject.activeSelf);
	}

	[Fact]
	public void CrashCountsUpToItsNumberInASecond()
	{
		Scene.Start("Level_01");
		UICrash crash = Scene.Add<UICrash>(c => c.scr = Scene.Add<Text>(t => t.text = "120"));
		// 31 frames at 1/60 s are about 0.52 s, roughly half of the one-second count, so 120
		// should read near 60; after 62 frames it has reached 120.
		Engine.Frame(31);
		Assert.InRange(int.Parse(crash.scr.text), 50, 70);
		Engine.Frame(31);
		Assert.Equal("120", crash.scr.text);
		crash = Scene.Add<UICrash>(c => c.scr = Scene.Add<Text>(t => t.text = "20"));
		Engine.Frame(31);
		// A small target such as 20 is already reached within the same 31 frames.
		Assert.Equal("20", crash.scr.text);
	}
}
