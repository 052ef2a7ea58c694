using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh with a PlayerPrefs file of its own, builds its scene's objects as
// a scene would wire them, and runs frames with the engine stand-in.
public abstract class SceneTest : IDisposable
{
	protected const int GUILayer = 5, GroundLayer = 8, EnemyLayer = 9;
	/// <summary>
	/// A fresh file per test instance keeps saved data from leaking between tests; Dispose deletes
	/// it.
	/// </summary>
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

	protected SceneTest()
	{
		// backToShop and the mission counters are static, so they are reset after boot or they
		// would carry over from the previous test.
		PlayerLoop.Boot(prefs);
		PlayerData.backToShop = false;
		PlayerData.InitializeMissionCounters();
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	protected static T Add<T>(bool active = true) where T : Component
	{
		var go = new GameObject(typeof(T).Name);
		go.SetActive(active);
		// Reuses a component the object already carries instead of adding a second one of the same
		// type.
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	// A component whose widget, animator and object fields are filled with objects of their own, as the
	// scene fills them; fields of the game's classes are left for the test to set.
	protected static T Wired<T>(bool active = true) where T : Component
	{
		var component = Add<T>(active);
		// Only null fields are filled, so values set by the component's own initializers stay.
		foreach (var field in typeof(T).GetFields().Where(f => f.GetValue(component) == null)) {
			if (field.FieldType == typeof(GameObject)) {
				field.SetValue(component, new GameObject(field.Name));
			} else if (field.FieldType.Assembly == typeof(GameObject).Assembly && typeof(Component).IsAssignableFrom(field.FieldType)) {
				var go = new GameObject(field.Name);
				field.SetValue(component, go.GetComponent(field.FieldType) ?? go.AddComponent(field.FieldType));
				if (field.FieldType == typeof(UIButton)) {
					go.AddComponent<Collider>();
				}
			}
		}
		return component;
	}

	protected static T Prefab<T>() where T : Component
	{
		return PlayerLoop.Prefab(typeof(T).Name).AddComponent<T>();
	}

	// a box collider on the enemy layer, where bullets and rays find it
	protected static T Body<T>(T component, float x, float z) where T : Component
	{
		component.transform.position = new Vector3(x, 1, z);
		component.transform.localScale = new Vector3(1, 2, 1);
		component.gameObject.AddComponent<Collider>();
		component.gameObject.layer = EnemyLayer;
		return component;
	}

	protected static T Find<T>() where T : UnityEngine.Object
	{
		// Single throws unless exactly one object of the type exists, so a stray duplicate fails
		// the test.
		return UnityEngine.Object.FindObjectsOfType<T>().Single();
	}

	protected static bool Shown(Component component)
	{
		// activeSelf reads the object's own flag and ignores inactive parents.
		return component.gameObject.activeSelf;
	}

	protected static void Click(Component component)
	{
		// SendMessage calls OnClick on every component of the object, as a scene click would.
		component.gameObject.SendMessage("OnClick");
	}

	protected static void Run(float seconds)
	{
		PlayerLoop.Run(seconds);
	}

	protected static void Press(KeyCode key)
	{
		PlayerLoop.Press(key);
		// One frame after the press so the key is seen while it is still down.
		PlayerLoop.Frame();
	}

	protected static Bullet Bullet(ShopItem.Type type, ShopItem.Level level, float damage, int maxAmmo, float reloadTime, float cost)
	{
		var bullet = Prefab<Bullet>();
		bullet.type = type;
		bullet.level = level;
		bullet.damage = damage;
		bullet.maxAmmo = maxAmmo;
		bullet.activeReloadTime = reloadTime;
		bullet.cost = cost;
		// 1 << 9 = 512: bullets hit only objects that Body puts on the enemy layer.
		bullet.layerMask = 1 << EnemyLayer;
		return bullet;
	}

	protected static Weapon Weapon(GunAnimator animator, params Bullet[] bullets)
	{
		var weapon = Add<Weapon>();
		weapon.gunAnimator = animator;
		weapon.bullets = bullets;
		return weapon;
	}

	// the gun of a level scene at (0, 1, 0), with its turret and a ShootMark prefab
	protected static GunController Gun(params Weapon[] weapons)
	{
		var gun = Add<GunController>();
		gun.transform.position = new Vector3(0, 1, 0);
		gun.transform.localScale = new Vector3(2, 2, 2);
		gun.gameObject.AddComponent<Collider>();
		gun.gunRotator = Add<GunTurretRotator>();
		gun.shootMarkPrefab = Prefab<ShootMark>();
		gun.weapons = weapons;
		return gun;
	}

	// top-down cameras over the ground, and the controller that the touch screen sends gestures to
	protected static ShootingController Shooting(GunController gun)
	{
		var ground = Add<Collider>();
		ground.transform.localScale = new Vector3(100, 1, 100);
		ground.gameObject.layer = GroundLayer;
		var shooting = Add<ShootingController>();
		shooting.gun = gun;
		shooting.mainCamera = Add<Camera>();
		shooting.GUICamera = Add<Camera>();
		// Both cameras sit 30 units above the origin, looking down on the ground.
		shooting.mainCamera.transform.position = shooting.GUICamera.transform.position = new Vector3(0, 30, 0);
		shooting.trailPrefab = Prefab<TrailRenderer>();
		// 1 << 8 = 256 for ground rays, 1 << 5 = 32 for the GUI layer.
		shooting.layerMask = 1 << GroundLayer;
		shooting.GUILayer = 1 << GUILayer;
		return shooting;
	}

	protected static void Tap(Component receiver, float x, float y)
	{
		receiver.gameObject.SendMessage("OnTap", new TapGesture { Position = new Vector2(x, y) });
	}
}
