/*
 * Builds in code a scene of a game manager with one timed level entry, a player with 1000 hit
 * points holding a pistol, a camera on that player, a hit mark, a hostage and five enemies of
 * different types. Every object goes through Make, which places it and records it in Objects, so a
 * caller can reach or deactivate the whole level. Route turns x, z pairs into the waypoint groups
 * used as patrol and attack routes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

// The scene's part, built in code: what a level holds, its fields set as the inspector would. The enemies are
// built inactive, so that a caller can set more of their fields before it activates them.
public class Level
{
	/// <summary>
	/// Every object Make creates, in creation order; EnemyTests deactivates all of them when a test
	/// ends.
	/// </summary>
	public readonly List<GameObject> Objects = new List<GameObject>();
	public readonly GameManager Manager;
	public readonly FPSPlayer Player;
	public readonly WeaponBehavior Weapon;
	public readonly GameObject HitMark, Hostage;
	public readonly AIController Sniper, Guard, Static, HostageTaker, Mover;

	public Level()
	{
		Manager = Make("GameManager", 0, 0, 0).AddComponent<GameManager>();
		// A single entry, index 0, which matches the default currentLevel of 0 that
		// getCurrentLevel returns.
		Manager.levelManager = new[] { new LevelManager { isTimeBase = true, TimerCount = 5 } };
		GameObject player = Make("Player", 0, 0, 20);
		Player = player.AddComponent<FPSPlayer>();
		Player.hitPoints = 1000;
		GameObject weapons = Make("Weapons", 0, 1, 20), pistol = Make("Pistol", 0, 1, 20);
		// As a child of Weapons, the pistol is reached when the children of Weapons are searched,
		// for instance by GetComponentInChildren.
		pistol.transform.SetParent(weapons.transform);
		Weapon = pistol.AddComponent<WeaponBehavior>();
		pistol.AddComponent<PlayerWeapons>().CurrentWeaponBehaviorComponent = Weapon;
		GameObject camera = Make("Main Camera", 0, 1, 20);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		CameraControl control = camera.AddComponent<CameraControl>();
		control.playerObj = player;
		control.weaponObj = weapons;
		control.TargetPos = player;
		HitMark = Make("HitMark", 0, 1, 20);
		HitMark.tag = "HitMark";
		Hostage = Make("Hostage", -5, 0, 10);

		Sniper = Enemy("Sniper", AIController.EnemyType.Sniper, 0, 10, 0);
		Sniper.FireTimeforSniper = 3;
		NPCAttack laser = Sniper.GetComponent<NPCAttack>();
		laser.LaserOrigin = Make("LaserOrigin", 0, 10, 0.5f);
		laser.ShotPoint = Make("ShotPoint", 0, 0, 15).transform;
		Guard = Enemy("Guard", AIController.EnemyType.Attacking, 0, 0, 0);
		Guard.Patrolwaypoint = Route("GuardPatrol", 0, 0, 4, 0, 8, 0);
		Guard.AttackWaypoint = Route("GuardAttack", 0, 8, 4, 8, 8, 8);
		Static = Enemy("Static", AIController.EnemyType.Static, -10, 0, 10);
		HostageTaker = Enemy("HostageTaker", AIController.EnemyType.Hostages, -5, 0, 12);
		HostageTaker.HostageFireTime = 3;
		HostageTaker.GetComponent<NPCAttack>().Hostages = Hostage;
		Mover = Enemy("Mover", AIController.EnemyType.MoveLeftRight, 10, 0, 0);
		Mover.Patrolwaypoint = Route("MoverPatrol", 10, 0, 10, 6, 10, 12);
		Mover.AttackWaypoint = Route("MoverAttack", 12, 14, 16, 14);
	}

	GameObject Make(string name, float x, float y, float z)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		Objects.Add(made);
		return made;
	}

	// A route through points given as x, z pairs.
	WaypointGroup Route(string name, params float[] xz)
	{
		WaypointGroup route = Make(name, 0, 0, 0).AddComponent<WaypointGroup>();
		// xz must hold an even count, since xz[i + 1] is read for every i; for GuardPatrol, (0, 0,
		// 4, 0, 8, 0) gives points 0, 1 and 2 at x 0, 4 and 8, on y 0 and z 0.
		for (int i = 0; i < xz.Length; i += 2) {
			route.wayPoints.Add(Make(name + " " + i / 2, xz[i], 0, xz[i + 1]).transform);
		}
		return route;
	}

	// An inactive enemy with the components that each enemy has.
	public AIController Enemy(string name, AIController.EnemyType type, float x, float y, float z)
	{
		GameObject enemy = Make(name, x, y, z);
		// Deactivated before any component is added, so AddComponent runs no Awake or OnEnable
		// until the caller activates the object.
		enemy.SetActive(false);
		AIController controller = enemy.AddComponent<AIController>();
		controller.enemytype = type;
		controller.RunSpeed = 4;
		controller.AnimatorComponent = enemy.AddComponent<Animator>();
		controller.agent = enemy.AddComponent<NavMeshAgent>();
		enemy.AddComponent<AudioSource>();
		enemy.AddComponent<NPCAttack>();
		enemy.AddComponent<CharacterDamage>();
		return controller;
	}
}
