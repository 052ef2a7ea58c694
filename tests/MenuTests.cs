/*
 * Exercises the menu scenes. Each test adds components to fresh objects, runs frames or simulated
 * seconds, and then checks PlayerData, the loaded level name, or which objects are active. Tests
 * that call PlayerLoop.Boot(prefs) part-way start the game again on the same prefs file, so saved
 * values carry over into the second half.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void FirstLaunchGivesTwoBlueStonesOnlyOnce()
	{
		// The counts are checked after one frame and before any click, so the first-launch grant
		// happens when the button starts up.
		var start = Add<MainStartBtn>();
		PlayerLoop.Frame();
		Assert.Equal(2, PlayerData.GetStoneCount(StoneItem.Type.Blue));
		Assert.Equal(StoneItem.Type.Blue, PlayerData.GetAbilityStone(ShopItem.Type.MachineGun1));
		Assert.Equal(StoneItem.Type.Blue, PlayerData.GetAbilityStone(ShopItem.Type.Rocket1));
		Click(start);
		Assert.Equal("Shop", Application.loadedLevelName);

		// Clearing blue and adding one red before a reboot on the same prefs shows that a second
		// launch grants nothing. The counts stay at 0 blue and 1 red.
		PlayerData.SetStoneCount(StoneItem.Type.Blue, 0);
		PlayerData.SetStoneCount(StoneItem.Type.Red, 1);
		PlayerLoop.Boot(prefs);
		Add<MainStartBtn>();
		PlayerLoop.Frame();
		Assert.Equal(0, PlayerData.GetStoneCount(StoneItem.Type.Blue));
		Assert.Equal(1, PlayerData.GetStoneCount(StoneItem.Type.Red));
	}

	[Fact]
	public void QuitByClickOrEscapeATenthOfASecondLater()
	{
		// At 0.05 s hasQuit is still false and at 0.15 s in total it is true, so the quit is
		// delayed to somewhere between the two.
		Click(Add<MainQuitBtn>());
		Run(0.05f);
		Assert.False(PlayerLoop.hasQuit);
		Run(0.1f);
		Assert.True(PlayerLoop.hasQuit);

		PlayerLoop.Boot(prefs);
		// Escape with no click must quit within 0.2 s. Press runs one frame so the button sees the
		// key.
		Add<MainQuitBtn>();
		Press(KeyCode.Escape);
		Run(0.2f);
		Assert.True(PlayerLoop.hasQuit);
	}

	/// <summary>
	/// Counts the sources that are actively playing this clip, so duplicate music copies show up as
	/// more than one.
	/// </summary>
	static AudioSource[] Playing(AudioClip clip)
	{
		return Object.FindObjectsOfType<AudioSource>().Where(s => s.clip == clip && s.isPlaying).ToArray();
	}

	/// <summary>
	/// Adds the music the way each menu scene does, so every menu load puts a second copy beside
	/// the one already running.
	/// </summary>
	static MenuBGMusic MenuMusic(AudioClip clip)
	{
		var music = Add<MenuBGMusic>();
		music.audioClip = clip;
		return music;
	}

	[Fact]
	public void MenuMusicLoopsOneCopyThroughTheMenusOnly()
	{
		// The clip is 2 s long, and running 3 s (or 2.5 s per scene) goes past its end, so a
		// source still playing shows the music loops.
		var clip = new AudioClip { length = 2 };
		Application.LoadLevel("Main");
		MenuMusic(clip);
		PlayerLoop.Frame();
		Assert.Single(Playing(clip));
		Run(3);
		Assert.Single(Playing(clip));

		// Although every menu scene adds its own copy, exactly one MenuBGMusic and one playing
		// source must remain after each load.
		foreach (var level in new[] { "Shop", "Leveling", "Missions" }) {
			Application.LoadLevel(level);
			MenuMusic(clip);
			Run(2.5f);
			Assert.Single(Object.FindObjectsOfType<MenuBGMusic>());
			Assert.Single(Playing(clip));
		}

		// Loading is not a menu scene: after it, no MenuBGMusic and no playing source may be left.
		Application.LoadLevel("Loading");
		Run(5);
		Assert.Empty(Object.FindObjectsOfType<MenuBGMusic>());
		Assert.Empty(Playing(clip));
	}

	[Fact]
	public void GameMusicLoopsARandomClip()
	{
		// The clip in use is read from the first AudioSource after one frame. After 2.5 s, longer
		// than either clip, that same clip must still be the only one playing.
		var clips = new[] { new AudioClip { length = 1 }, new AudioClip { length = 1 } };
		Add<GameBGMusic>().audioClips = clips;
		PlayerLoop.Frame();
		var clip = Object.FindObjectsOfType<AudioSource>()[0].clip;
		Assert.Contains(clip, clips);
		Run(2.5f);
		Assert.Single(Playing(clip));
	}

	/// <summary>
	/// The level must already be loaded when the click returns.
	/// </summary>
	static void Loads(Component button, string level)
	{
		Click(button);
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void NavigationButtonsLoadTheirScreens()
	{
		Loads(Add<ShopBackBtn>(), "Main");
		Loads(Add<ShopStartBtn>(), "Missions");
		Loads(Add<LevelingStonesBtn>(), "Shop");
		Loads(Add<LevelingStartBtn>(), "Missions");
		Loads(Add<MissionsBackBtn>(), "Shop");
		Loads(Add<LevelStartBtn>(), "Loading");
		// Besides loading Leveling, ShopCategoryBtn saves its type in PlayerData.
		var category = Add<ShopCategoryBtn>();
		category.type = LevelingCategoryPanel.Type.AOEs;
		Loads(category, "Leveling");
		Assert.Equal(LevelingCategoryPanel.Type.AOEs, PlayerData.GetLevelingCategoryType());

		// In the Shop scene, Escape does what ShopBackBtn's click does.
		Application.LoadLevel("Shop");
		PlayerLoop.Frame();
		Add<ShopBackBtn>();
		Press(KeyCode.Escape);
		Assert.Equal("Main", Application.loadedLevelName);

		// LevelBackBtn switches panels instead of loading a level. A click shows shopPanel and
		// hides leveltPanel, and Escape hides leveltPanel again once it has been reopened.
		var back = Wired<LevelBackBtn>();
		back.shopPanel.gameObject.SetActive(false);
		Click(back);
		Assert.True(Shown(back.shopPanel));
		Assert.False(Shown(back.leveltPanel));
		back.leveltPanel.gameObject.SetActive(true);
		Press(KeyCode.Escape);
		Assert.False(Shown(back.leveltPanel));
	}

	[Fact]
	public void LevelingShowsTheSavedCategoryAndCategoryButtonsSwitch()
	{
		// Only the panel whose type is saved in PlayerData is shown, so saving Rockets gives
		// false, true, false.
		var categories = new[] { LevelingCategoryPanel.Type.MachineGuns, LevelingCategoryPanel.Type.Rockets,
			LevelingCategoryPanel.Type.Skills }.Select(t => { var c = Add<LevelingCategoryPanel>(); c.type = t; return c; }).ToArray();
		PlayerData.SetLevelingCategoryType(LevelingCategoryPanel.Type.Rockets);
		Add<LevelingController>().categories = categories;
		PlayerLoop.Frame();
		Assert.Equal(new[] { false, true, false }, categories.Select(Shown));

		// CategoryBtn shows the panel of its showType and hides the rest of the array it is given.
		var button = Add<CategoryBtn>();
		button.categories = categories;
		button.showType = LevelingCategoryPanel.Type.Skills;
		Click(button);
		Assert.Equal(new[] { false, false, true }, categories.Select(Shown));
	}

	[Fact]
	public void ShowersShowSavedMoneyAndNeedTheirLabel()
	{
		// 120.7 shows as "120", so the fraction is dropped, not rounded up to 121.
		PlayerData.SetCoins(120.7f);
		PlayerData.SetCash(7);
		var coins = Wired<CoinsShower>();
		var cash = Wired<CashShower>();
		PlayerLoop.Frame();
		Assert.Equal("120", coins.label.text);
		Assert.Equal("7", cash.label.text);

		// Add gives a shower without Wired's label, and the next frame must throw.
		Add<CoinsShower>();
		Assert.Throws<System.Exception>(() => PlayerLoop.Frame());
	}

	[Fact]
	public void LoadingShowsAHintThenLoadsTheMissionOrTheShop()
	{
		// The hint text is one of helps. The mission is loaded under its enum name, not at 0.9 s
		// but by 1.1 s.
		PlayerData.SetCurrentMission(LevelInfo.Mission.level2_3);
		var loading = Wired<LoadingController>();
		loading.helps = new[] { "aim at the head", "buy stones" };
		PlayerLoop.Frame();
		Assert.Contains(loading.help.text, loading.helps);
		Run(0.9f);
		Assert.Equal("", Application.loadedLevelName);
		Run(0.2f);
		Assert.Equal("level2_3", Application.loadedLevelName);

		// With backToShop set, the same wait loads Shop instead, and the flag is reset to false.
		PlayerData.backToShop = true;
		loading = Wired<LoadingController>();
		loading.helps = new[] { "hint" };
		Run(1.1f);
		Assert.Equal("Shop", Application.loadedLevelName);
		Assert.False(PlayerData.backToShop);
	}

	[Fact]
	public void DragBoxPassesClicksToTheControlsUnderIt()
	{
		// The box is 20 by 20 under a camera at height 30, with the button below it at x 3, z 4.
		// After a press, release and click on the box at touch (3, 4), the button's own click must
		// have run: Leveling is loaded with Skills saved.
		var box = Add<DragBoxController>();
		box.camera = Add<Camera>();
		box.camera.transform.position = new Vector3(0, 30, 0);
		box.transform.localScale = new Vector3(20, 1, 20);
		box.gameObject.AddComponent<Collider>();
		var button = Add<ShopCategoryBtn>();
		button.type = LevelingCategoryPanel.Type.Skills;
		button.transform.position = new Vector3(3, -2, 4);
		button.gameObject.AddComponent<Collider>();
		PlayerLoop.Frame();

		UICamera.currentTouch.pos = new Vector2(3, 4);
		box.gameObject.SendMessage("OnPress", true);
		box.gameObject.SendMessage("OnPress", false);
		Click(box);
		Assert.Equal("Leveling", Application.loadedLevelName);
		Assert.Equal(LevelingCategoryPanel.Type.Skills, PlayerData.GetLevelingCategoryType());
	}

	[Fact]
	public void SliderClipRangeFollowsTheScreen()
	{
		// With localPosition (10, 20), the results fit width / 2 - 10 and height / 2 - 20 for the
		// centre plus the full screen for the size. At 960 by 640: 480 - 10 = 470 and 320 - 20 =
		// 300. At 800 by 480: 390 and 220.
		var corrector = Add<SliderStreachCorrector>();
		corrector.aspectRation = new Vector4(2, 2, 1, 1);
		var panel = corrector.GetComponent<UIPanel>();
		panel.transform.localPosition = new Vector3(10, 20, 0);
		Screen.SetResolution(960, 640, true);
		PlayerLoop.Frame();
		Assert.Equal(new[] { 470f, 300, 960, 640 }, new[] { panel.clipRange.x, panel.clipRange.y, panel.clipRange.z, panel.clipRange.w });
		Screen.SetResolution(800, 480, true);
		PlayerLoop.Frame();
		Assert.Equal(new[] { 390f, 220, 800, 480 }, new[] { panel.clipRange.x, panel.clipRange.y, panel.clipRange.z, panel.clipRange.w });
	}
}
