/*
 * Tests drive the level-select scene through the same Scene host as the example program: each one
 * builds the scene on a new temporary data folder, sends Step lines or direct calls, and reads
 * components back by object name. Start resets static fields that a rebuild leaves alone, so
 * progress, sound or zoom state does not carry from one test into the next. Parallel runs are off
 * because the scene list, Input and Application are static and shared by all tests.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// A fresh start of the game on a data folder holding maxlevel.txt with the given text, or none.
	static string Start(string saved)
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		if (saved != null)
			File.WriteAllText(folder + "/maxlevel.txt", saved);
		// These statics outlive a rebuild, since Scene.Build does not touch them, so each fresh
		// start sets them here.
		levelLockOpen.maxLevel = 1;
		soundonoff.soundon = true;
		marginBottomLeft.zooming = marginBottomRight.zooming = false;
		Scene.Build(folder);
		return folder;
	}

	static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
	static T Page<T>(string name) => Scene.Child("Panel_Number", name).GetComponent<T>();

	[Fact]
	public void LevelSelectOpensOnTheSavedProgressPage()
	{
		Start("25");
		Assert.Equal("map1", Scene.ShownMap());
		Assert.Equal("map1", Get<ScrollRect>("Panel").content.name);
		for (int n = 21; n <= 40; n++) {
			// With 25 saved, map1 covers 21 to 40: lower levels expect Bong2, level 25 Bong3,
			// higher ones Bong1, and only buttons up to 25 stay enabled.
			Assert.Equal(n < 25 ? "Bong2" : n == 25 ? "Bong3" : "Bong1", Get<Image>(n + "").sprite.name);
			Assert.Equal(n <= 25, Get<Button>(n + "").enabled);
		}
		// Expected page colours: a passed page white, the current page (1, 1, 0.5), and a page
		// past the saved level dark and disabled.
		Assert.Equal(new Color(1, 1, 1), Page<Image>("1").color);
		Assert.Equal(new Color(1, 1, 0.5f), Page<Image>("2").color);
		Assert.Equal(new Color(0.1f, 0.1f, 0.1f), Page<Image>("3").color);
		Assert.False(Page<Button>("3").enabled);
	}

	[Theory]
	[InlineData(null)]
	[InlineData("")]
	public void FirstLaunchAndAnEmptyFileOpenOnLevelOne(string saved)
	{
		Start(saved);
		Assert.Equal("map0", Scene.ShownMap());
		Assert.Equal("Bong3", Get<Image>("1").sprite.name);
		Assert.False(Get<Button>("2").enabled);
	}

	[Fact]
	public void PageButtonsTurnToTheirMapAndDisabledOnesDoNothing()
	{
		Start("25");
		Scene.Step("page 1");
		Assert.Equal("map0", Scene.ShownMap());
		Assert.Equal("map0", Get<ScrollRect>("Panel").content.name);
		Assert.Equal("Bong2", Get<Image>("20").sprite.name);
		Assert.Equal(new Color(1, 1, 0.5f), Page<Image>("1").color);
		// Page 3 is disabled, so Step skips PageClick and map0 stays shown; calling ShowIcon
		// directly bypasses that check.
		Scene.Step("page 3");
		Assert.Equal("map0", Scene.ShownMap());
		Scene.selector.ShowIcon(2);
		Assert.Equal("map2", Get<ScrollRect>("Panel").content.name);
	}

	[Fact]
	public void ChoosingAnOpenLevelLoadsThePlaySceneAndALockedOneDoesNothing()
	{
		Start("25");
		// Level 30 lies past the saved 25, so its button is disabled and Step does not call
		// OnClick.
		Scene.Step("level 30");
		Assert.Null(Application.loadedLevelName);
		Scene.Step("level 25");
		Assert.Equal(25, MapSelector.MapLevel);
		Assert.Equal("MainPlayScene", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeLoadsTheMainMenu()
	{
		Start("25");
		Scene.Step("key Escape");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void SavedProgressOverwritesTheFileAndOpensNextTime()
	{
		string folder = Start("59");
		levelLockOpen.witefile(5);
		Assert.Equal("5", File.ReadAllText(folder + "/maxlevel.txt"));
		Scene.Build(folder);
		Assert.Equal("map0", Scene.ShownMap());
		Assert.Equal("Bong3", Get<Image>("5").sprite.name);
	}

	[Fact]
	public void SoundButtonFlipsFlagSpriteAndPauseTogether()
	{
		Start("25");
		Assert.Equal("sound_on", Get<SpriteRenderer>("sound").sprite.name);
		Assert.False(AudioListener.pause);
		Scene.Step("click sound");
		Assert.False(soundonoff.soundon);
		Assert.Equal("sound_off", Get<SpriteRenderer>("sound").sprite.name);
		Assert.True(AudioListener.pause);
		// Building again keeps sound_off, because soundonoff.soundon is static and only Start
		// resets it.
		Scene.Build(Application.persistentDataPath);
		Assert.Equal("sound_off", Get<SpriteRenderer>("sound").sprite.name);
		Scene.Step("click sound");
		Assert.Equal("sound_on", Get<SpriteRenderer>("sound").sprite.name);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void MoreGamesPlaysItsSoundAndOpensTheRedirectAddress()
	{
		Start("25");
		var output = new StringWriter();
		TextWriter console = Console.Out;
		// Console output is captured to find the printed OpenURL line, then restored before
		// asserting.
		Console.SetOut(output);
		Scene.Step("click more");
		Console.SetOut(console);
		Assert.Contains("OpenURL http://redirect.studio.example/com.studio.jewelgame?device=UNITY_ANDROID\n", output.ToString());
		Assert.True(Get<AudioSource>("more").isPlaying);
	}

	[Fact]
	public void AnchorsFollowTheCameraCornersUnlessZooming()
	{
		Start("25");
		// With orthographicSize 5 and aspect 1.5, the view's bottom corners are at x 10 ± 7.5 and
		// y 20 - 5, so left 2.5 and right 17.5 at height 15; both anchors are expected 1 unit in
		// from their side and 1 unit up.
		Camera.main.transform.position = new Vector3(10, 20, -10);
		for (int frame = 0; frame < 2; frame++) {
			Scene.Step("");
			Assert.Equal(new Vector3(3.5f, 16, 0), GameObject.Find("left").transform.position);
			Assert.Equal(new Vector3(16.5f, 16, 0), GameObject.Find("right").transform.position);
			// For the second pass zooming is on and the camera moves to the origin, yet the same
			// positions are expected, so anchors must stay put while zooming.
			marginBottomLeft.zooming = marginBottomRight.zooming = true;
			Camera.main.transform.position = new Vector3(0, 0, -10);
		}
	}

	[Fact]
	public void TransformHelpersMoveOnlyTheirAxes()
	{
		Transform t = new GameObject("t").transform;
		t.position = new Vector3(1, 2, 3);
		t.SetX(5);
		t.MoveBy(dy: 2);
		Assert.Equal(new Vector3(5, 4, 3), t.position);
		// From (5, 4, 3) the Vector3 adds 1 on every axis, giving (6, 5, 4); the Vector2 then adds
		// 1 to x and y only, leaving z at 4.
		t.MoveBy(new Vector3(1, 1, 1));
		t.MoveBy(new Vector2(1, 1));
		Assert.Equal(new Vector3(7, 6, 4), t.position);
	}
}
