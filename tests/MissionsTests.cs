/*
 * Tests the missions screen. MissionsScreen builds linked LevelInfo pages for level1_1 to level1_3
 * under a LevelController and runs one frame. The tests then check which page is shown, its medals
 * and arrows, and the current mission in PlayerData. Mission state, rating and the current mission
 * are all set in PlayerData before the frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionsTests : SceneTest
{
	/// <summary>
	/// Filled by MissionsScreen; every call replaces it with new pages.
	/// </summary>
	LevelInfo[] levels;

	void MissionsScreen()
	{
		levels = new[] { LevelInfo.Mission.level1_1, LevelInfo.Mission.level1_2, LevelInfo.Mission.level1_3 }.Select(m => {
			var level = Wired<LevelInfo>();
			level.level = m;
			return level;
		}).ToArray();
		// Links neighbours both ways; the first page keeps no prev and the last no next.
		for (int i = 0; i < levels.Length - 1; i++) {
			levels[i].next = levels[i + 1];
			levels[i + 1].prev = levels[i];
		}
		Add<LevelController>().levels = levels;
		PlayerLoop.Frame();
	}

	[Fact]
	public void CurrentMissionShowsItsMedalAndNextOpensOnlyAfterCompletion()
	{
		PlayerData.SetMissionState(LevelInfo.Mission.level1_1, LevelInfo.State.Complete);
		PlayerData.SetMissionRating(LevelInfo.Mission.level1_1, LevelInfo.Rating.Gold);
		PlayerData.SetMissionRating(LevelInfo.Mission.level1_2, LevelInfo.Rating.Silver);
		PlayerData.SetCurrentMission(LevelInfo.Mission.level1_2);
		MissionsScreen();
		// Only the current mission's page is shown. level1_2 is rated silver but not complete, so
		// its next arrow is closed while prev stays open.
		Assert.Equal(new[] { false, true, false }, levels.Select(Shown));
		Assert.True(Shown(levels[1].medalSilver));
		Assert.False(Shown(levels[1].medalGold));
		Assert.False(Shown(levels[1].nextBnt));
		Assert.True(Shown(levels[1].nextClose));
		Assert.True(Shown(levels[1].prevBnt));

		// Going back saves level1_1 as the current mission. Being complete, it opens its next
		// arrow; being first, it hides prev.
		var prev = Add<LevelPrevBtn>();
		prev.level = levels[1];
		Click(prev);
		PlayerLoop.Frame();
		Assert.Equal(new[] { true, false, false }, levels.Select(Shown));
		Assert.Equal(LevelInfo.Mission.level1_1, PlayerData.GetCurrentMission());
		Assert.True(Shown(levels[0].medalGold));
		Assert.True(Shown(levels[0].nextBnt));
		Assert.False(Shown(levels[0].prevBnt));

		var next = Add<LevelNextBtn>();
		next.level = levels[0];
		Click(next);
		Assert.Equal(new[] { false, true, false }, levels.Select(Shown));
		Assert.Equal(LevelInfo.Mission.level1_2, PlayerData.GetCurrentMission());
	}

	[Fact]
	public void CompletedCurrentMissionMovesToTheNextAndTheLastStays()
	{
		PlayerData.SetCurrentMission(LevelInfo.Mission.level1_2);
		PlayerData.SetMissionState(LevelInfo.Mission.level1_2, LevelInfo.State.Complete);
		MissionsScreen();
		// A completed current mission moves on to the next one at start-up. Once the last one is
		// complete as well, the screen stays on it.
		Assert.Equal(new[] { false, false, true }, levels.Select(Shown));
		Assert.Equal(LevelInfo.Mission.level1_3, PlayerData.GetCurrentMission());

		PlayerData.SetMissionState(LevelInfo.Mission.level1_3, LevelInfo.State.Complete);
		MissionsScreen();
		Assert.Equal(new[] { false, false, true }, levels.Select(Shown));
	}
}
