/*
 * Scene tests of the battle: each builds a small scene with SceneTest's helpers, steps the player
 * loop by frames or seconds, and checks weapons, marks, bullets, zombies, skills, the round's end
 * and the pause buttons by their outcomes. The shared fields hold what Battle and Round wire
 * together; Round reads shooting and gun, so a test calls Battle before Round, and Round before it
 * uses pause, win, lose or logic. PlayerData is set directly, so the money, coins and energy a
 * test sets are the starting values of its expectations.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

public class BattleTests : SceneTest
{
	GunAnimator animator;
	Weapon weapon;
	GunController gun;
	ShootingController shooting;

	// a gun with one machine gun of 3 shots and the controller of the touch screen's gestures
	void Battle(float cost, float damage = 50)
	{
		animator = Wired<GunAnimator>();
		weapon = Weapon(animator, Bullet(ShopItem.Type.MachineGun1, ShopItem.Level.Level1, damage, 3, 2, cost));
		gun = Gun(weapon);
		shooting = Shooting(gun);
		// One frame runs Start on the new components; Weapon.Start throws unless its bullets and
		// animator are wired.
		PlayerLoop.Frame();
	}

	static void RunUntil(Func<bool> done)
	{
		// Gives up after 600 frames even if done never holds, and does not fail by itself, so the
		// assertions after it catch a condition that was never met.
		for (int i = 0; i < 600 && !done(); i++) {
			PlayerLoop.Frame();
		}
	}

	static T Leveling<T>(ShopItem.Type type, ShopItem.Level level) where T : Leveling
	{
		var leveling = Add<T>();
		leveling.type = type;
		leveling.level = level;
		return leveling;
	}

	[Fact]
	public void TapSetsAMarkThatTheGunFiresAt()
	{
		Battle(1);
		animator.machineGun1Effect.AddComponent<SFXShowtime>();
		PlayerData.money = 100;
		// The mark is expected at the tapped ground point raised to y 0.5, holding this weapon.
		Tap(shooting, 6, 8);
		var mark = Find<ShootMark>();
		Assert.Equal(new Vector3(6, 0.5f, 8), mark.transform.position);
		Assert.Equal(new[] { weapon }, mark.weapons);

		// One shot uses one of the 3 rounds and, at cost 1, one of the 100 money, and removes the
		// mark it was held for.
		RunUntil(() => weapon.ammo < 3);
		Assert.Empty(Object.FindObjectsOfType<ShootMark>());
		Assert.Single(Object.FindObjectsOfType<Bullet>());
		Assert.Equal(99, PlayerData.money);
		Assert.Equal("Fire", animator.machineGun1Animator.state);
		Assert.True(animator.machineGun1Effect.activeSelf);
		Assert.InRange(Vector3.Angle(gun.gunRotator.transform.forward, new Vector3(6, 0.5f, 8)), 0, 1);
		// The effect carries SFXShowtime here and is expected to be hidden within 0.3 s.
		Run(0.3f);
		Assert.False(animator.machineGun1Effect.activeSelf);
	}

	[Fact]
	public void MarksHoldShotsTillTheGunIsTappedAndGuiTapsSetNone()
	{
		Battle(1);
		PlayerData.money = 100;
		var button = Add<Collider>();
		button.transform.position = new Vector3(7, 10, 7);
		// A collider on the GUI layer above the tap point (7, 7) takes the tap, so no mark is set.
		button.gameObject.layer = GUILayer;
		Tap(shooting, 7, 7);
		Assert.Empty(Object.FindObjectsOfType<ShootMark>());

		Tap(shooting, 2, 3);
		Tap(shooting, 4, 5);
		Assert.True(weapon.CanUse());
		Tap(shooting, 6, 5);
		Tap(shooting, 8, 5);
		// Three rounds allow three held shots: CanUse needs ammo above the held count, so after
		// the fourth tap 3 are held and it is false.
		Assert.False(weapon.CanUse());
		PlayerLoop.Frame();
		Assert.Equal(3, Object.FindObjectsOfType<ShootMark>().Length);

		// The tap at (0.5, 0) counts as a tap on the gun and clears every mark without firing, so
		// ammo stays 3 and CanUse is true again.
		Tap(shooting, 0.5f, 0);
		PlayerLoop.Frame();
		Assert.Empty(Object.FindObjectsOfType<ShootMark>());
		Assert.True(weapon.CanUse());
		Assert.Equal(3, weapon.ammo);
	}

	[Fact]
	public void MarksHoldNoMoreShotsThanTheMoneyPaysFor()
	{
		Battle(3);
		PlayerData.money = 7;
		// With cost 3 and money 7, two held shots cost 6 and a third would need 9, so only two
		// marks are set; firing both leaves 7 − 6 = 1.
		Tap(shooting, 2, 3);
		Tap(shooting, 4, 5);
		Tap(shooting, 6, 5);
		Assert.Equal(2, Object.FindObjectsOfType<ShootMark>().Length);
		RunUntil(() => weapon.ammo == 1);
		Assert.Equal(1, PlayerData.money);
	}

	[Fact]
	public void DragSetsMarksAlongItsPathBehindATrail()
	{
		Battle(0);
		var finger = new[] { new FingerGestures.Finger { Index = 1 } };
		// Three drag messages at one point leave two marks and a trail at that point raised to y
		// 0.5.
		foreach (var phase in new[] { ContinuousGesturePhase.Started, ContinuousGesturePhase.Updated, ContinuousGesturePhase.Updated }) {
			shooting.gameObject.SendMessage("OnDrag", new DragGesture { Position = new Vector2(3, 4), Phase = phase, Fingers = finger });
		}
		var trail = Find<TrailRenderer>();
		Assert.Equal(new Vector3(3, 0.5f, 4), trail.transform.position);
		Assert.Equal(2, Object.FindObjectsOfType<ShootMark>().Length);
		// Ending the drag leaves the trail in place with autodestruct set.
		shooting.gameObject.SendMessage("OnDrag", new DragGesture { Position = new Vector2(3, 4), Phase = ContinuousGesturePhase.Ended, Fingers = finger });
		Assert.True(trail.autodestruct);
	}

	[Fact]
	public void ShopLevelStoneAndEnergySetTheWeaponAndEmptyAmmoReloads()
	{
		// the shop's default level becomes the active one when the player opens the shop
		var shopItem = Wired<ShopItem>();
		shopItem.item = Leveling<Leveling>(ShopItem.Type.MachineGun1, ShopItem.Level.Level2);
		shopItem.isDefault = true;
		shopItem.allItemsInType = Add<ShopItemGroup>();
		shopItem.allItemsInType.items = new[] { shopItem };
		shopItem.shopPanel = Add<ShopPanelController>();
		PlayerLoop.Frame();
		Application.LoadLevel("Missions");
		// Here the expected numbers fit a combined factor of 2: the Level2 bullet's maxAmmo 1
		// becomes 2, its damage 20 becomes 40 and its 3 s reload becomes 1.5 s.
		PlayerData.SetAbilityStone(ShopItem.Type.MachineGun1, StoneItem.Type.Red);
		PlayerData.SetGeneratorEnergy(150);
		animator = Wired<GunAnimator>();
		weapon = Weapon(animator, Bullet(ShopItem.Type.MachineGun1, ShopItem.Level.Level1, 10, 10, 1, 1),
			Bullet(ShopItem.Type.MachineGun1, ShopItem.Level.Level2, 20, 1, 3, 2));
		gun = Gun(weapon);
		var item = Wired<WeaponItem>();
		item.weapon = weapon;
		PlayerData.money = 10;
		PlayerLoop.Frame();
		Assert.Equal(2, weapon.maxAmmo);

		gun.SetMark(new Vector3(5, 0.5f, 0));
		gun.SetMark(new Vector3(5, 0.5f, 0));
		RunUntil(() => weapon.ammo == 0);
		Assert.Equal(40, Find<Bullet>().damage);
		// Two shots at cost 2 take money from 10 to 6 and add 2 bullets that cost 4 in all.
		Assert.Equal(new[] { 6f, 2, 4 }, new[] { PlayerData.money, PlayerData.bulletsCount, PlayerData.bulletsCost });
		PlayerLoop.Frame();
		Assert.True(Shown(item.reloadMask));
		Assert.Equal(0, item.reloadSkider.sliderValue);
		// The 1.5 s reload is still running at 1.4 s and is done by 1.6 s.
		Run(1.4f);
		Assert.True(weapon.isReload);
		Run(0.2f);
		Assert.Equal(2, weapon.ammo);
		Assert.False(Shown(item.reloadMask));

		// Clicks toggle the weapon off and back on; with money 1 below the cost 2, the second pair
		// turns it off and CanActivate refuses to turn it on again.
		Click(item);
		PlayerLoop.Frame();
		Assert.True(Shown(item.inactiveMask));
		Click(item);
		Assert.True(weapon.isActive);
		PlayerData.money = 1;
		Click(item);
		Click(item);
		Assert.False(weapon.isActive);
	}

	[Fact]
	public void BulletHurtsWhatItTouchesFirstAndSnipeBulletPiercesThree()
	{
		var zombies = new[] { 4, 6, 8, 10 }.Select(x => Body(Add<ZombieController>(), x, 0)).ToArray();
		var barrel = Body(Add<TutorialUnit>(), 0, 5);
		barrel.hp = 30;
		var bullet = Bullet(ShopItem.Type.MachineGun1, ShopItem.Level.Level1, 40, 1, 1, 0);
		((Bullet)Object.Instantiate(bullet, new Vector3(0, 1, 0), Quaternion.identity)).FlyTo(new Vector3(12, 1, 0));
		((Bullet)Object.Instantiate(bullet, new Vector3(0, 1, 0), Quaternion.identity)).FlyTo(new Vector3(0, 1, 10));
		// Each plain bullet stops at the first thing it touches: the nearest zombie drops from 100
		// to 60, the barrel with 30 hp is destroyed, and both bullets are gone.
		Run(1);
		Assert.Equal(new[] { 60f, 100, 100, 100 }, zombies.Select(z => z.hp));
		Assert.True(barrel == null);
		Assert.Empty(Object.FindObjectsOfType<Bullet>());

		var snipe = Prefab<SnipeBullet>();
		snipe.layerMask = 1 << EnemyLayer;
		snipe.damage = 40;
		snipe.damageReduction = 0.5f;
		((Bullet)Object.Instantiate(snipe, new Vector3(0, 1, 0), Quaternion.identity)).FlyTo(new Vector3(12, 1, 0));
		Run(1);
		// The snipe bullet passes through three zombies, its damage halved after each hit: 60 − 40
		// = 20, 100 − 20 = 80, 100 − 10 = 90, and the fourth is untouched.
		Assert.Equal(new[] { 20f, 80, 90, 100 }, zombies.Select(z => z.hp));
	}

	[Fact]
	public void SpawnedZombiesHurtTheGunShieldFirstAndDieOnceForTheirReward()
	{
		gun = Gun();
		gun.maxHP = 100;
		var bar = Add<HPBar>();
		bar.gun = gun;
		var prefab = Body(Prefab<ZombieController>(), 0, 0);
		prefab.speed = 5;
		prefab.reward = 15;
		var area = new GameObject("SpawnArea");
		area.transform.position = new Vector3(0, 1, 10);
		area.transform.localScale = new Vector3(4, 1, 4);
		var spawner = Add<Spawner>();
		spawner.target = gun;
		spawner.spawnAreas = new[] { area };
		spawner.zombieTurn = new[] { new Spawner.SpawnProperty { prefab = prefab, count = 1, spawnTime = 0.5f } };
		Run(0.55f);
		// One zombie has spawned by 0.55 s inside the area around (0, 1, 10); the spawner is
		// switched off so no more come.
		spawner.gameObject.SetActive(false);
		var zombie = Find<ZombieController>();
		Assert.InRange(zombie.transform.position.x, -2, 2);
		Assert.InRange(zombie.transform.position.z, 7, 12);

		gun.shield = 15;
		// Each hit does 10: the shield goes from 15 to 5, then the next hit takes the last 5 from
		// the shield and 5 from hp, so 95 of maxHP 100 shows as 0.95 on the bar.
		RunUntil(() => gun.shield < 15);
		Assert.InRange(Vector3.Distance(zombie.transform.position, gun.transform.position), 1, 1.6f);
		Assert.Equal(new[] { 5f, 100 }, new[] { gun.shield, gun.hp });
		RunUntil(() => gun.hp < 100);
		Assert.Equal(new[] { 0f, 95 }, new[] { gun.shield, gun.hp });
		PlayerLoop.Frame();
		Assert.Equal(0.95f, bar.GetComponent<UISlider>().sliderValue, 3);

		// The first 60 does not kill; later damage must count the kill only once, so the reward of
		// 15 is paid once.
		zombie.Damage(60);
		Assert.Equal(0, PlayerData.zombiesKill);
		zombie.Damage(60);
		zombie.Damage(60);
		PlayerLoop.Frame();
		Assert.Equal(new[] { 1f, 15, 15 }, new[] { PlayerData.zombiesKill, PlayerData.zombiesCost, PlayerData.money });
		Assert.True(zombie == null);
	}

	[Fact]
	public void SkillIsUsedWhenAffordableThenReloadsAndHealKeepsToMaxHP()
	{
		PlayerData.SetAbilityState(ShopItem.Type.Heal, ShopItem.Level.Level2, ShopItem.State.Active);
		PlayerData.SetAbilityStone(ShopItem.Type.Heal, StoneItem.Type.Blue);
		gun = Gun();
		var heal = Wired<HealSkill>();
		heal.gun = gun;
		var level2 = Leveling<HealLeveling>(ShopItem.Type.Heal, ShopItem.Level.Level2);
		level2.hp = 100;
		level2.reloadTime = 5;
		level2.cost = 10;
		heal.levelings = new[] { Leveling<HealLeveling>(ShopItem.Type.Heal, ShopItem.Level.Level1), level2 };
		gun.skills = new Skill[] { heal };
		var item = Wired<SkillItem>();
		item.skill = heal;
		// Money 5 is below the heal's cost of 10, so the first click must not heal.
		PlayerData.money = 5;
		PlayerLoop.Frame();
		gun.Damage(300);

		Click(item);
		Assert.Equal(700, gun.hp);
		PlayerData.money = 30;
		// The second click lands during the reload, so only one heal of 125 at these settings is
		// applied and one cost of 10 is paid.
		Click(item);
		Click(item);
		Assert.Equal(825, gun.hp);
		Assert.Equal(20, PlayerData.money);
		Assert.True(heal.effect.activeSelf);
		// The effect ends before 3.9 s while the reload runs on; by 4.1 s the skill can be used
		// again.
		Run(3.9f);
		Assert.False(heal.effect.activeSelf);
		Assert.True(heal.inReload);
		Run(0.2f);
		Click(item);
		Click(item);
		Run(4.1f);
		// Heals from 825 reach 950 and then stop at 1000 instead of going above the gun's max HP.
		Click(item);
		Assert.Equal(1000, gun.hp);
	}

	[Fact]
	public void RocketsRainFromTheSilosAndFlamesBurnAroundTheGun()
	{
		gun = Gun();
		var rockets = Wired<AOERocketsSkill>();
		rockets.gun = gun;
		rockets.siloAnimators = new[] { Add<Animator>() };
		rockets.siloAnimators[0].transform.position = new Vector3(10, 1, 10);
		rockets.bullets = new[] { Bullet(ShopItem.Type.AOERockets, ShopItem.Level.Level1, 30, 3, 5, 0) };
		rockets.bullets[0].speed = 0.1f;
		var flames = Wired<FlamethrowerSkill>();
		flames.gun = gun;
		flames.bullets = new[] { Bullet(ShopItem.Type.AOEFlamethrower, ShopItem.Level.Level1, 20, 2, 5, 0) };
		flames.effects = new[] { Prefab<FlameEffect>() };
		PlayerLoop.Frame();
		rockets.Use();
		flames.Use();
		Run(1);

		// After a second the silo has played Fire and three rockets with damage 30 lie within 5.1
		// of it, and two flame effects sit about 1 from the gun; one more second removes the
		// flames.
		Assert.Equal("Fire", rockets.siloAnimators[0].state);
		var shots = Object.FindObjectsOfType<Bullet>();
		var rocketShots = shots.Where(b => b.type == ShopItem.Type.AOERockets).ToArray();
		Assert.Equal(3, rocketShots.Length);
		Assert.All(rocketShots, b => Assert.InRange(Vector3.Distance(b.transform.position, new Vector3(10, 1, 10)), 0, 5.1f));
		Assert.All(rocketShots, b => Assert.Equal(30, b.damage));
		var effects = Object.FindObjectsOfType<FlameEffect>();
		Assert.Equal(2, effects.Length);
		Assert.All(effects, e => Assert.InRange(Vector3.Distance(e.transform.position, gun.transform.position), 0.99f, 1.01f));
		Run(1);
		Assert.Empty(Object.FindObjectsOfType<FlameEffect>());
	}

	[Fact]
	public void ReloadRefillsWeaponsAndSkillsAndShieldAbsorbsForAWhile()
	{
		Battle(0);
		var shield = Wired<ShieldSkill>();
		shield.gun = gun;
		var shieldLevel = Leveling<ShieldLeveling>(ShopItem.Type.Shield, ShopItem.Level.Level1);
		shieldLevel.time = 2;
		shieldLevel.shield = 50;
		shieldLevel.reloadTime = 10;
		shield.levelings = new[] { shieldLevel };
		var reload = Wired<ReloadSkill>();
		reload.gun = gun;
		reload.levelings = new[] { Leveling<ReloadLeveling>(ShopItem.Type.Reload, ShopItem.Level.Level1) };
		reload.levelings[0].reloadTime = 10;
		gun.skills = new Skill[] { shield, reload };
		PlayerLoop.Frame();
		gun.SetMark(Vector3.zero);
		// One shot is fired first so that reload.Use has something to refill, from 2 back to 3.
		RunUntil(() => weapon.ammo < 3);

		shield.Use();
		gun.Damage(20);
		// The shield of 50 absorbs all 20 damage, leaving 30 and hp still at 1000.
		Assert.Equal(new[] { 30f, 1000 }, new[] { gun.shield, gun.hp });
		reload.Use();
		Assert.Equal(3, weapon.ammo);
		Assert.False(shield.inReload);
		Assert.True(reload.inReload);
		// Past the shield's time of 2 s it is expected to drop to 0 and its effect to hide.
		Run(2.1f);
		Assert.Equal(0, gun.shield);
		Assert.False(shield.effect.activeSelf);
	}

	[Fact]
	public void SlowDownSlowsTheZombiesOnTheFieldForATime()
	{
		PlayerData.SetAbilityState(ShopItem.Type.SlowDown, ShopItem.Level.Level1, ShopItem.State.Active);
		PlayerData.SetGeneratorEnergy(200);
		var zombie = Body(Add<ZombieController>(), 5, 5);
		zombie.speed = 2;
		var slow = Add<SlowDownSkill>();
		var level = Leveling<SlowDownLeveling>(ShopItem.Type.SlowDown, ShopItem.Level.Level1);
		level.time = 1.5f;
		level.speedRate = 0.5f;
		slow.levelings = new[] { level };
		slow.effects = new[] { new GameObject("Snow") };
		gun = Gun();
		gun.skills = new Skill[] { slow };
		PlayerLoop.Frame();
		slow.Use();
		Assert.Equal(0.5f, zombie.speed);
		Assert.True(slow.effects[0].activeSelf);
		// A time of 1.5 at energy 200 is expected to last between 2.9 and 3.1 s, after which the
		// zombie's speed returns to 2.
		Run(2.9f);
		Assert.Equal(0.5f, zombie.speed);
		Run(0.2f);
		Assert.Equal(2, zombie.speed);
		Assert.False(slow.effects[0].activeSelf);
	}

	PauseController pause;
	WinController win;
	LoseController lose;
	GameLogic logic;

	void Round(float roundTime)
	{
		pause = Wired<PauseController>();
		pause.shootingController = shooting;
		// Win and lose controllers start inactive, so the tests can see which one the round's end
		// shows.
		win = Wired<WinController>(false);
		lose = Wired<LoseController>(false);
		win.pauseController = lose.pauseController = pause;
		win.energyReduce = lose.energyReduce = 10;
		logic = Wired<GameLogic>();
		logic.gun = gun;
		logic.roundTime = roundTime;
		logic.winPanel = win.gameObject.AddComponent<UIPanel>();
		logic.losePanel = lose.gameObject.AddComponent<UIPanel>();
		logic.gunModelParts = new[] { new GameObject("Turret"), new GameObject("Barrel") };
		logic.mapBGParts = new[] { new GameObject("Map") };
		foreach (var part in logic.gunModelParts.Concat(logic.mapBGParts)) {
			// Gun and map parts start hidden so the tests can check that the logic shows them, the
			// gun first and the map shortly after.
			part.SetActive(false);
		}
	}

	[Fact]
	public void RoundIsWonWhenTimeRunsOut()
	{
		PlayerData.SetCoins(100);
		PlayerData.SetGeneratorEnergy(150);
		PlayerData.SetCurrentMission(LevelInfo.Mission.level1_2);
		PlayerData.SetMissionRating(LevelInfo.Mission.level1_2, LevelInfo.Rating.Gold);
		Battle(20, 1000);
		Round(10);
		PlayerLoop.Frame();
		Assert.Equal("0:09", logic.timeField.text);
		Assert.Equal("100", logic.moneyField.text);
		RunUntil(() => logic.gunModelParts.All(p => p.activeSelf));
		Assert.InRange(Time.time, 1, 1.5f);
		Assert.False(logic.mapBGParts[0].activeSelf);
		Run(0.2f);
		Assert.True(logic.mapBGParts[0].activeSelf);

		var zombie = Body(Add<ZombieController>(), 5, 0);
		zombie.reward = 600;
		// The shot costs 20 and kills the zombie worth 600: 100 − 20 + 600 = 680.
		Tap(shooting, 5, 0);
		RunUntil(() => zombie == null);
		PlayerLoop.Frame();
		Assert.Equal("680", logic.moneyField.text);

		RunUntil(() => Time.timeScale == 0);
		Assert.True(Shown(win));
		// Profit 600 − 20 = 580 earns silver with a bonus of 100, so coins become 680 + 100 = 780;
		// the stored Gold rating is kept and energy drops by energyReduce 10 to 140.
		Assert.Equal(new[] { "1", "20", "600", "100" }, new[] { win.killed.text, win.spent.text, win.earned.text, win.bonus.text });
		Assert.True(Shown(win.silverMark));
		Assert.Equal(780, PlayerData.GetCoins());
		Assert.Equal(LevelInfo.State.Complete, PlayerData.GetMissionState(LevelInfo.Mission.level1_2));
		Assert.Equal(LevelInfo.Rating.Gold, PlayerData.GetMissionRating(LevelInfo.Mission.level1_2));
		Assert.Equal(140, PlayerData.GetGeneratorEnergy());
	}

	[Fact]
	public void RoundIsLostAtZeroHPWithTheSpentCoins()
	{
		PlayerData.SetCoins(100);
		PlayerData.SetGeneratorEnergy(150);
		Battle(30);
		Round(60);
		PlayerLoop.Frame();
		gun.SetMark(Vector3.zero);
		RunUntil(() => weapon.ammo < 3);
		gun.Damage(gun.maxHP);
		RunUntil(() => Time.timeScale == 0);
		Assert.True(Shown(lose));
		Assert.False(Shown(win));
		// One shot at cost 30 is spent before the gun dies, so coins become 100 − 30 = 70 and
		// energy still drops by 10 to 140.
		Assert.Equal(new[] { "0", "30", "0" }, new[] { lose.killed.text, lose.spent.text, lose.earned.text });
		Assert.Equal(70, PlayerData.GetCoins());
		Assert.Equal(140, PlayerData.GetGeneratorEnergy());
	}

	[Fact]
	public void WinMedalAndBonusFollowTheProfitAndTheBestMedalIsKept()
	{
		// Each case gives the profit, the stored rating, the expected stored rating and the
		// expected bonus; 499 earns less than the stored Silver, which is kept, and 99 earns
		// nothing.
		var cases = new[] {
			Tuple.Create(1000f, LevelInfo.Rating.Silver, LevelInfo.Rating.Gold, 1000),
			Tuple.Create(500f, LevelInfo.Rating.Metal, LevelInfo.Rating.Silver, 100),
			Tuple.Create(499f, LevelInfo.Rating.Silver, LevelInfo.Rating.Silver, 10),
			Tuple.Create(99f, LevelInfo.Rating.None, LevelInfo.Rating.None, 0),
		};
		foreach (var c in cases) {
			PlayerLoop.Boot(prefs);
			PlayerData.SetMissionRating(LevelInfo.Mission.level0_1, c.Item2);
			// Money and bulletsCost of 50, with zombiesCost of profit plus 50, make the profit
			// exactly Item1, and the coins end at 50 plus the bonus.
			PlayerData.money = PlayerData.bulletsCost = 50;
			PlayerData.zombiesCost = c.Item1 + 50;
			var winner = Wired<WinController>();
			winner.pauseController = Wired<PauseController>(false);
			winner.pauseController.shootingController = Add<ShootingController>(false);
			PlayerLoop.Frame();
			Assert.Equal(c.Item3, PlayerData.GetMissionRating(LevelInfo.Mission.level0_1));
			Assert.Equal(c.Item4.ToString(), winner.bonus.text);
			Assert.Equal(50 + c.Item4, PlayerData.GetCoins());
		}
	}

	[Fact]
	public void PauseStopsTimeAndButtonsQuitRestartOrExit()
	{
		Battle(0);
		Round(60);
		var pauseButton = Add<PauseBtn>();
		pauseButton.pauseController = pause;
		PlayerLoop.Frame();
		Click(pauseButton);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown(shooting));
		Assert.True(Shown(pause.pausePanel));
		// While paused the shooting controller is hidden, so a tap sets no mark.
		Tap(shooting, 2, 3);
		Assert.Empty(Object.FindObjectsOfType<ShootMark>());
		Click(pauseButton);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Shown(shooting));
		Assert.False(Shown(pause.pausePanel));
		Press(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Press(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);

		var quit = Add<QuitBtn>();
		quit.pauseController = pause;
		quit.losePanel = logic.losePanel;
		Click(pauseButton);
		Click(quit);
		PlayerLoop.Frame();
		Assert.True(Shown(lose));
		Assert.Equal(0, Time.timeScale);
		// Once quitting has shown the lose panel, Escape no longer resumes time.
		Press(KeyCode.Escape);
		Assert.Equal(0, Time.timeScale);
		Assert.False(Shown(shooting));
		var restart = Add<RestartBtn>();
		restart.pauseController = pause;
		Click(restart);
		Assert.Equal(1, Time.timeScale);
		// Restart resumes time and moves to the Loading level; exit also moves there and sets
		// backToShop.
		Assert.Equal("Loading", Application.loadedLevelName);
		Application.LoadLevel("level1_1");
		var exit = Add<ExitBtn>();
		exit.pauseController = pause;
		Click(exit);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.True(PlayerData.backToShop);
	}

	[Fact]
	public void GunSpriteTakesTheMaterialOfTheDirection()
	{
		var rotator = Add<GunRotator>();
		var renderer = rotator.gameObject.AddComponent<Renderer>();
		rotator.rotationMats = new[] { new Material(), new Material(), new Material(), new Material() };
		// Targets on the −x, −z, +x and +z sides are expected to pick materials 0 to 3 in that
		// order.
		var targets = new[] { new Vector3(-5, 0, 0), new Vector3(0, 0, -5), new Vector3(5, 0, 0), new Vector3(0, 0, 5) };
		for (int i = 0; i < targets.Length; i++) {
			rotator.RotateTo(targets[i]);
			Assert.Same(rotator.rotationMats[i], renderer.sharedMaterial);
		}
	}
}
