/*
 * Plays the tutorial level through to the real round, using six one-level weapons where only
 * MachineGun1 costs nothing, a gun with touch input, GameLogic, and a TutorialLogic given every
 * weapon, a barrel prefab and a spawner. It steps through missions 2 to 13, checking each label,
 * the barrel count and the active weapon. Between missions it destroys every barrel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
	[Fact]
	public void TrainingMissionsLeadToTheRealRound()
	{
		var animator = Wired<GunAnimator>();
		var weapons = new[] { ShopItem.Type.MachineGun1, ShopItem.Type.MachineGun2, ShopItem.Type.MachineGun3,
			ShopItem.Type.Rocket1, ShopItem.Type.Rocket2, ShopItem.Type.Rocket3 }
			.Select(t => Weapon(animator, Bullet(t, ShopItem.Level.Level1, 100, 10, 1, t == ShopItem.Type.MachineGun1 ? 0 : 10))).ToArray();
		var gun = Gun(weapons);
		var shooting = Shooting(gun);
		var logic = Wired<GameLogic>();
		logic.gun = gun;
		var tutorial = Wired<TutorialLogic>();
		tutorial.gun = gun;
		tutorial.machineGun1 = weapons[0];
		tutorial.machineGun2 = weapons[1];
		tutorial.machineGun3 = weapons[2];
		tutorial.rockets1 = weapons[3];
		tutorial.rockets2 = weapons[4];
		tutorial.rockets3 = weapons[5];
		tutorial.barrelPrefab = Body(Prefab<TutorialUnit>(), 0, 0);
		tutorial.m1Barrel1Pos.position = new Vector3(5, 1, 0);
		tutorial.gameLogic = logic;
		tutorial.spawner = Add<Spawner>();
		tutorial.spawner.target = gun;
		tutorial.pauseController = Wired<PauseController>();
		tutorial.pauseController.shootingController = shooting;
		PlayerLoop.Frame();
		// GameLogic and the spawner stay hidden while the tutorial runs.
		Assert.False(Shown(logic));
		Assert.False(Shown(tutorial.spawner));

		Tap(shooting, 5, 0);
		Run(1.5f);
		// Barrel counts per mission, indexed by mission - 1.
		var barrels = new[] { 1, 3, 6, 6, 2, 6, 3, 9, 3, 6, 3, 6, 16 };
		for (int mission = 2; mission <= 13; mission++) {
			var label = (UILabel)typeof(TutorialLogic).GetField("m" + mission + "Label").GetValue(tutorial);
			Assert.True(Shown(label));
			var units = Object.FindObjectsOfType<TutorialUnit>();
			Assert.Equal(barrels[mission - 1], units.Length);
			// (mission - 1) / 2 gives weapon 0 for mission 2, 1 for 3 and 4, and so on up to 5 for
			// 11 and 12. Mission 13 uses weapon 1.
			Assert.Equal(new[] { mission == 13 ? 1 : (mission - 1) / 2 }, Enumerable.Range(0, 6).Where(i => weapons[i].isActive));
			if (mission < 13) {
				foreach (var unit in units) {
					unit.gameObject.SendMessage("Damage", 100f);
				}
				PlayerLoop.Frame();
			}
		}

		// Four taps spend the 40 money to 0. After that MachineGun2 can't be activated, and the
		// HUD for MachineGun1 shows.
		Assert.Equal(40, PlayerData.money);
		for (int i = 0; i < 4; i++) {
			Tap(shooting, 5, 5);
		}
		Run(4.1f);
		Assert.Equal(0, PlayerData.money);
		Assert.True(tutorial.hudMachineGun1.activeSelf);
		Assert.False(weapons[1].CanActivate());

		// Destroying the remaining barrels ends the tutorial: lastLabel shows, MachineGun1 is
		// active, and the tutorial hides while GameLogic and the spawner appear.
		foreach (var unit in Object.FindObjectsOfType<TutorialUnit>()) {
			unit.Damage(100);
		}
		PlayerLoop.Frame();
		Assert.True(Shown(tutorial.lastLabel));
		Assert.True(weapons[0].isActive);
		Assert.False(Shown(tutorial));
		Assert.True(Shown(logic));
		Assert.True(Shown(tutorial.spawner));
	}
}
