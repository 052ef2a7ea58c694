// The host's part for one battle, as Unity would load a level scene and run it: it builds the scene's
// objects, wires the game's scripts, runs frames with the engine stand-in and taps where the zombies
// are, as the touch screen would. Every number it prints comes from the game's classes.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Layer numbers. Each mask below is 1 shifted left by a layer number, so the zombie mask is 1
	/// &lt;&lt; 9 = 512 and the ground mask is 1 &lt;&lt; 8 = 256.
	/// </summary>
	const int GUILayer = 5, GroundLayer = 8, ZombieLayer = 9;

	/// <summary>
	/// Makes an object at that position and scale and returns its T, reusing one the object already
	/// has. So Add&lt;Transform&gt; gives back the Transform that every new GameObject gets, not a
	/// second one.
	/// </summary>
	static T Add<T>(string name, Vector3 position, Vector3 scale) where T : Component
	{
		var go = new GameObject(name);
		go.transform.position = position;
		go.transform.localScale = scale;
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	static T Add<T>(string name) where T : Component
	{
		return Add<T>(name, Vector3.zero, Vector3.one);
	}

	static T Prefab<T>(string name) where T : Component
	{
		return PlayerLoop.Prefab(name).AddComponent<T>();
	}

	// a panel of the HUD, hidden until the game opens it
	static T Panel<T>(string name) where T : Component
	{
		var go = new GameObject(name);
		// The object is made inactive before the components go on. AddComponent's Wake then finds
		// it inactive, so Awake and OnEnable of UIPanel and T wait until the game shows the panel.
		go.SetActive(false);
		go.AddComponent<UIPanel>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Makes one bullet prefab per weapon, named from its type (MachineGun1 gives
	/// MachineGun1Bullet). Its raycasts see only the zombie layer, and every weapon shares the one
	/// GunAnimator.
	/// </summary>
	static Weapon Weapon(GunAnimator animator, ShopItem.Type type, float damage, int maxAmmo, float reloadTime, float cost)
	{
		var bullet = Prefab<Bullet>(type + "Bullet");
		bullet.type = type;
		bullet.damage = damage;
		bullet.maxAmmo = maxAmmo;
		bullet.activeReloadTime = reloadTime;
		bullet.cost = cost;
		bullet.speed = 30;
		bullet.layerMask = 1 << ZombieLayer;
		var weapon = Add<Weapon>(type.ToString());
		weapon.bullets = new[] { bullet };
		weapon.gunAnimator = animator;
		return weapon;
	}

	static void Main()
	{
		PlayerLoop.Boot(Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json"));
		Console.WriteLine("Coins before the battle: " + PlayerData.GetCoins());

		var camera = Add<Camera>("MainCamera", new Vector3(0, 30, 0), Vector3.one);
		var guiCamera = Add<Camera>("GUICamera", new Vector3(0, 30, 0), Vector3.one);
		Add<Collider>("Ground", Vector3.zero, new Vector3(100, 1, 100)).gameObject.layer = GroundLayer;

		var gun = Add<GunController>("Gun", new Vector3(0, 1, 0), new Vector3(2, 2, 2));
		gun.gameObject.AddComponent<Collider>();
		gun.gunRotator = Add<GunTurretRotator>("Turret");
		gun.shootMarkPrefab = Prefab<ShootMark>("ShootMark");
		var animator = Add<GunAnimator>("GunAnimator");
		// Fills each public field of GunAnimator: an Animator field gets an Animator on a new
		// object named after the field, and any other field gets a bare GameObject.
		foreach (var field in typeof(GunAnimator).GetFields()) {
			field.SetValue(animator, field.FieldType == typeof(Animator) ? (object)Add<Animator>(field.Name) : new GameObject(field.Name));
		}
		// A zombie keeps the default 100 hp, so the machine gun needs three hits (3 × 35 = 105)
		// and the rocket needs one.
		gun.weapons = new[] {
			Weapon(animator, ShopItem.Type.MachineGun1, 35, 20, 3, 0),
			Weapon(animator, ShopItem.Type.Rocket1, 100, 4, 5, 5),
		};

		var shooting = Add<ShootingController>("Shooting");
		shooting.gun = gun;
		shooting.mainCamera = camera;
		shooting.GUICamera = guiCamera;
		shooting.trailPrefab = Prefab<TrailRenderer>("Trail");
		shooting.layerMask = 1 << GroundLayer;
		shooting.GUILayer = 1 << GUILayer;

		// In the stub physics, the zombie's collider is a box the size of its scale, 1 × 2 × 1.
		var zombie = Prefab<ZombieController>("Zombie");
		zombie.gameObject.AddComponent<Collider>();
		zombie.gameObject.layer = ZombieLayer;
		zombie.transform.localScale = new Vector3(1, 2, 1);
		// At 2 units a second, a zombie straight ahead at z 20 comes within the default attack
		// distance of 1.5 after (20 − 1.5) / 2 = 9.25 seconds.
		zombie.speed = 2;
		zombie.attackDamage = 40;
		zombie.reward = 15;
		var spawner = Add<Spawner>("Spawner");
		spawner.target = gun;
		spawner.spawnAreas = new[] { Add<Transform>("SpawnArea", new Vector3(0, 1, 20), new Vector3(20, 1, 4)).gameObject };
		spawner.zombieTurn = new[] { new Spawner.SpawnProperty { prefab = zombie, count = 3, spawnTime = 1.5f } };

		var pause = Add<PauseController>("Pause");
		pause.shootingController = shooting;
		pause.pausePanel = Panel<UIPanel>("PausePanel");
		var win = Panel<WinController>("WinPanel");
		var lose = Panel<LoseController>("LosePanel");
		win.pauseController = lose.pauseController = pause;
		win.killed = Add<UILabel>("Killed");
		win.spent = Add<UILabel>("Spent");
		win.earned = Add<UILabel>("Earned");
		win.bonus = Add<UILabel>("Bonus");
		win.metalMark = Add<UISprite>("Metal");
		win.silverMark = Add<UISprite>("Silver");
		win.goldMark = Add<UISprite>("Gold");
		// Both panels share the same four labels, so the final print reads them through win's
		// fields whichever panel opened.
		lose.killed = win.killed;
		lose.spent = win.spent;
		lose.earned = win.earned;
		lose.bonus = win.bonus;

		var logic = Add<GameLogic>("GameLogic");
		logic.gun = gun;
		logic.winPanel = win.GetComponent<UIPanel>();
		logic.losePanel = lose.GetComponent<UIPanel>();
		logic.timeField = Add<UILabel>("Time");
		logic.moneyField = Add<UILabel>("Money");
		logic.roundTime = 30;
		Add<HPBar>("HPBar").gun = gun;

		// Each frame is 1/30 second, so frame % 30 prints once per simulated second and frame % 10
		// taps three times a second.
		const float step = 1f / 30;
		for (int frame = 1; !win.gameObject.activeSelf && !lose.gameObject.activeSelf; frame++) {
			PlayerLoop.Frame(step);
			if (frame % 10 == 0) {
				var nearest = UnityEngine.Object.FindObjectsOfType<ZombieController>()
					.OrderBy(z => Vector3.Distance(z.transform.position, gun.transform.position)).FirstOrDefault();
				if (nearest != null) {
					// The stub camera sends screen (x, y) straight down through world (camera.x +
					// x, camera.z + y). So a zombie at (3, 1, 12) under the camera at (0, 30, 0)
					// gives the tap (3, 12), right above it.
					var p = nearest.transform.position - camera.transform.position;
					shooting.gameObject.SendMessage("OnTap", new TapGesture { Position = new Vector2(p.x, p.z) });
				}
			}
			if (frame % 30 == 0) {
				Console.WriteLine("time " + logic.timeField.text + "  money " + logic.moneyField.text + "  HP " + gun.hp
					+ "  kills " + PlayerData.zombiesKill);
			}
		}
		PlayerLoop.Frame(step);

		// Finds the first of the gold, silver and metal marks still active, but only on a win. On
		// a loss, or with no mark active, it is null and prints none.
		var medal = new[] { win.goldMark, win.silverMark, win.metalMark }.FirstOrDefault(m => win.gameObject.activeSelf && m.gameObject.activeSelf);
		Console.WriteLine(win.gameObject.activeSelf ? "Mission complete" : "Mission failed");
		Console.WriteLine("killed " + win.killed.text + "  spent " + win.spent.text + "  earned " + win.earned.text
			+ "  bonus " + win.bonus.text + "  medal " + (medal == null ? "none" : medal.name));
		// This is 0 if Coins is missing or was stored as something other than a float.
		Console.WriteLine("Coins saved: " + PlayerPrefs.GetFloat("Coins"));
	}
}
