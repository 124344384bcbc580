/*
 * Covers the loading screen, the level editor, recording and replaying a run trace, and the
 * tutorial. Helpers fill every field a test reads: LoadingScreen stores the target level in
 * LevelForLoad before adding splash, Trace gives parse four 3000-entry buffers, and Tutorial sets
 * Tutor to 1 before adding Tutor. Tests advance with Engine.Frame or Scene.Until and then check
 * scene names, transforms, prefs and written files.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
	static splash LoadingScreen(string level)
	{
		// Stored before splash is added, since the screen reads its target level from this pref.
		PlayerPrefs.SetString("LevelForLoad", level);
		return Scene.Add<splash>(s =>
		{
			s.progressLine = Scene.Add<Image>(i => i.fillAmount = 0);
			s.tap = Scene.Add<Text>();
			s.nameLocation = Scene.Add<Text>();
			s.tolevel = Scene.Obj("toLevel");
			s.bg = Scene.Obj("bg");
			s.backImage = Scene.Add<Image>();
			s.backToMenuBG = new Sprite();
			s.logo = Scene.Tree(1, 2, false).gameObject;
			// Eleven location sprites; Level_03 is expected to show locImage[2] and the name
			// Canyon.
			s.locImage = Enumerable.Range(0, 11).Select(i => new Sprite()).ToArray();
		});
	}

	[Fact]
	public void LoadingScreenShowsTheLocationLoadsItAndGoesTwoSecondsIn()
	{
		Scene.Start("Splash");
		splash s = LoadingScreen("Level_03");
		Engine.Frame();
		Assert.Equal("Canyon", s.nameLocation.text);
		Assert.Same(s.locImage[2], s.backImage.sprite);
		Assert.True(Scene.Until(() => Application.loadedLevelName == "Level_03"));
		Engine.Frame();
		Assert.True(s);
		Assert.Equal("WAIT...", s.tap.text);
		// After the level has loaded, the splash object must last between 2 and 2.1 s of simulated
		// time, that is about 120 to 126 frames at 1/60 s.
		float start = Time.time;
		Assert.True(Scene.Until(() => !s));
		Assert.InRange(Time.time - start, 2f, 2.1f);
	}

	[Theory]
	[InlineData("Level_00")]
	[InlineData("Level_99")]
	public void LoadingScreenToTheMenuShowsTheLogoAndAnUnknownLevelLoadsTheMenu(string level)
	{
		Scene.Start("Splash");
		splash s = LoadingScreen(level);
		Engine.Frame();
		// Only Level_00 shows the logo and menu background with toLevel hidden; the unknown
		// Level_99 is expected to end in the menu instead.
		Assert.Equal(level == "Level_00", s.logo.activeSelf && s.backImage.sprite == s.backToMenuBG && !s.tolevel.activeSelf);
		Assert.True(Scene.Until(() => Application.loadedLevelName == "Level_00", 20));
	}

	[Fact]
	public void EditorCreatesChoosesDropsSavesAndRebuildsAMap()
	{
		Scene.Start("Editor");
		figure[] parts = Enumerable.Range(0, 3).Select(i => new figure { prefab = Scene.Obj("f" + i) }).ToArray();
		GameObject mover = Scene.Obj("mover"), root = Scene.Obj("root");
		LevelEditor editor = Scene.Add<LevelEditor>(e => { e.parts = parts; e.mover = mover; e.rootObject = root.transform; e.build = true; e.deltaPos = 5; });
		Engine.Frame();
		Assert.Equal("f0(Clone)", editor.currentObject.name);
		editor.chooseObject(2);
		editor.dropObject(true);
		// After dropping with true, the mover is expected to step one deltaPos to the left, to x =
		// -5.
		Assert.True(Scene.Until(() => mover.transform.position == new Vector3(-5, 0, 0), 100));
		editor.dropObject(false);
		Assert.Equal(0, mover.transform.childCount);
		// Both drops placed a clone of part 2 under root, and the saved map lists one part index
		// per object, separated by a bar: "2|2".
		Assert.Equal(new[] { "f2(Clone)", "f2(Clone)" }, Enumerable.Range(0, 2).Select(i => root.transform.GetChild(i).name));
		editor.saveMap(1);
		Assert.Equal("2|2", File.ReadAllText(Application.persistentDataPath + "/L1.kod").Trim());

		GameObject rebuilt = Scene.Obj("rebuilt");
		// Without build set, the new editor is expected to rebuild the saved map on its first
		// frame, with pieces deltaPos apart at x = -5 and -10; saving it again must give the same
		// text.
		editor = Scene.Add<LevelEditor>(e => { e.parts = parts; e.mover = Scene.Obj("mover2"); e.rootObject = rebuilt.transform; e.deltaPos = 5; });
		Engine.Frame();
		Assert.Equal(new[] { -5f, -10f }, Enumerable.Range(0, 2).Select(i => rebuilt.transform.GetChild(i).position.x));
		editor.saveMap(2);
		Assert.Equal("2|2", File.ReadAllText(Application.persistentDataPath + "/L2.kod").Trim());
	}

	static parse Trace(ControllerStates cont)
	{
		return Scene.Add<parse>(p =>
		{
			p.cont = cont;
			// 3000 slots, matching the 3000 lines expected in the written trace file.
			p.content = Enumerable.Range(0, 3000).Select(i => new Data()).ToArray();
			p.result = Enumerable.Range(0, 3000).Select(i => new Data()).ToArray();
			p.contentCam = Enumerable.Range(0, 3000).Select(i => new DataCam()).ToArray();
			p.resultCam = Enumerable.Range(0, 3000).Select(i => new DataCam()).ToArray();
		});
	}

	[Fact]
	public void TraceIsRecordedWrittenAndReplayedWhole()
	{
		Scene.Start("Level_01");
		ControllerStates cont = Scene.Gui();
		parse rec = Trace(cont);
		for (int i = 1; i <= 30; i++)
		{
			cont.rbody.transform.position = new Vector3(i + 0.5f, 2, 0);
			cont.rbody.transform.rotation = Quaternion.Euler(10, 20, 3 * i);
			cont.camView.position = new Vector3(i, 5, -10);
			Engine.Frame();
			// START is set only after the first frame, yet content[0] must hold that first frame's
			// position, 1.5, and the slot at currentFrame the last one, 30.5.
			cont.START = true;
		}
		Assert.Equal(new Vector3(1.5f, 2, 0), rec.content[0].bikePos);
		Assert.Equal(new Vector3(30.5f, 2, 0), rec.content[cont.currentFrame].bikePos);
		// Holding Y and then T for one frame each is expected to write the trace to
		// StreamingAssets, padded to 3000 lines with the last ending in " !".
		Engine.Hold(KeyCode.Y, true);
		Engine.Frame();
		Engine.Hold(KeyCode.Y, false);
		Engine.Hold(KeyCode.T, true);
		Engine.Frame();
		Engine.Hold(KeyCode.T, false);
		string[] lines = File.ReadAllLines(Application.streamingAssetsPath + "/LevelsData/Level1_MTB.data");
		Assert.Equal(3000, lines.Length);
		Assert.EndsWith(" !", lines[2999]);

		// Replayed on a phone whose numbers use a decimal comma.
		var comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
		comma.NumberFormat.NumberDecimalSeparator = ",";
		comma.NumberFormat.NumberGroupSeparator = ".";
		// The group separator becomes a dot as well, so a parse that followed the current culture
		// would read "1.5" as 15 rather than fail.
		CultureInfo.CurrentCulture = comma;
		Scene.Load("Level_01");
		cont = Scene.Gui();
		cont.Wrap = true;
		parse play = Trace(cont);
		Engine.Frame();
		// The camera is disabled on the replay's first frame and expected back on after five more.
		Assert.False(cont.camView.GetComponent<Camera>().enabled);
		// The replay's result buffers, filled from the file, must match the recorded rotation to
		// three decimals and the recorded camera position exactly.
		Assert.Equal(rec.content[20].bikeRot.z, play.result[20].bikeRot.z, 3);
		Assert.Equal(rec.contentCam[29].pos, play.resultCam[29].pos);
		Engine.Frame(5);
		// Five frames into the replay the bike and camera sit at the first recorded frame:
		// position (1.5, 2, 0), z rotation 3 = 3 × 1 and camera (1, 5, -10).
		Assert.Equal(rec.content[0].bikePos, cont.rbody.transform.position);
		Assert.Equal(3, cont.rbody.transform.rotation.eulerAngles.z, 3);
		Assert.Equal(new Vector3(1, 5, -10), cont.camView.position);
		Assert.True(cont.camView.GetComponent<Camera>().enabled);
	}

	static Tutor Tutorial(ControllerStates cont)
	{
		PlayerPrefs.SetInt("Tutor", 1);
		return Scene.Add<Tutor>(t =>
		{
			t.startDisableObjects = Scene.Objs(1, true);
			t.endTutorEnableObjects = Scene.Objs(1);
			t.rectTutor = Scene.Objs(6);
			t.gamePlayRect = Scene.Obj("gamePlay", false);
			t.restart = Scene.Add<Restart>();
			t.audioGamePlay = Scene.Obj("audio");
		});
	}

	[Fact]
	public void TutorialStagesFollowTheRunToTheEnd()
	{
		Scene.Start("Level_07");
		ControllerStates cont = Scene.Gui();
		Tutor tutor = Tutorial(cont);
		Engine.Frame();
		Assert.True(tutor.rectTutor[0].activeSelf && tutor.gamePlayRect.activeSelf);
		Assert.False(cont.R.gameObject.activeSelf || tutor.startDisableObjects[0].activeSelf);
		tutor.ClickNext(0);
		Assert.True(Scene.Until(() => tutor.curRect == 1));
		Assert.True(cont.ScreenShots);
		tutor.ClickNext(1);
		Engine.Frame();
		Assert.True(cont.R.gameObject.activeSelf);
		// Setting jPositionTrick to 7 lets the run reach stage 3, expected around frame 455.
		cont.jPositionTrick = 7;
		Assert.True(Scene.Until(() => tutor.curRect == 3));
		Assert.InRange(cont.currentFrame, 454, 456);
		tutor.ClickNext(3);
		cont.num_spin = 5;
		Engine.Frame();
		// In the stage after ClickNext(3) a spin count of 5 is reset to 0, while 12 lets the
		// tutorial finish after frame 600 with Tutor set to 3.
		Assert.Equal(0, cont.num_spin);
		cont.num_spin = 12;
		Assert.True(Scene.Until(() => tutor.endTutorEnableObjects[0].activeSelf));
		Assert.True(cont.currentFrame > 600);
		Assert.Equal(3, PlayerPrefs.GetInt("Tutor"));
		var log = new StringWriter();
		TextWriter output = Console.Out;
		// Debug.Log writes to the console, so capturing Console.Out for three frames shows that
		// "tutorial_complete" is not logged again after the end.
		Console.SetOut(log);
		Engine.Frame(3);
		Console.SetOut(output);
		Assert.DoesNotContain("tutorial_complete", log.ToString());
	}

	[Fact]
	public void SkippingTheTutorialGoesBackToTheMenuThroughTheLoadingScreen()
	{
		Scene.Start("Level_07");
		Tutor tutor = Tutorial(Scene.Gui());
		Engine.Frame();
		tutor.Skip();
		// Skipping goes through the Splash scene with LevelForLoad set to Level_00 and Tutor set
		// to 3.
		Assert.True(Scene.Until(() => Application.loadedLevelName == "Splash", 20));
		Assert.Equal("Level_00", PlayerPrefs.GetString("LevelForLoad"));
		Assert.Equal(3, PlayerPrefs.GetInt("Tutor"));
		Scene.Load("Level_07");
		tutor = Tutorial(Scene.Gui());
		// Tutor is set to 3 after the component is added but before its frames run, and the
		// component is then expected to be destroyed within two frames.
		PlayerPrefs.SetInt("Tutor", 3);
		Engine.Frame(2);
		Assert.False(tutor);
	}
}
