/*
 * Each test gets a fresh Level, and Dispose takes that level out of the shared world afterwards.
 * Timing is checked by brackets: a value read just before and just after an expected moment, since
 * Run advances in frames of 1/60 s. Simulation.time is never reset, so a test counts only the
 * seconds of its own Run calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test builds the example's level, does what the player or the level would, runs frames on the stand-in's
// clock and reads the result off the level's objects. Each shot costs the player 10 hit points.
public class EnemyTests : IDisposable
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test builds its own level; GameManager's
	/// Awake runs at once, so Instance points at this test's manager.
	/// </summary>
	readonly Level level = new Level();

	// The stand-in's world is shared, as Unity's is: the level's objects leave it with the test.
	public void Dispose()
	{
		// Deactivated objects drop out of ActiveComponents and lose their coroutines and invokes,
		// so a later test's FindObjectOfType<FPSPlayer> finds that test's player rather than this
		// one, which would come first in creation order.
		level.Objects.ForEach(o => o.SetActive(false));
	}

	/// <summary>
	/// The drop from the 1000 hit points Level gives; 980 hit points give 20, two shots.
	/// </summary>
	float Lost { get { return 1000 - level.Player.hitPoints; } }

	static void Run(float seconds)
	{
		// Frames of 1/60 s, so Run(0.25f) plays 15 of them.
		Simulation.Run(seconds);
	}

	static AIController Activate(AIController enemy)
	{
		enemy.gameObject.SetActive(true);
		return enemy;
	}

	void Shoot()
	{
		// Exactly one frame with shooting set, so each call is a single frame of firing.
		level.Weapon.shooting = true;
		Run(1 / 60f);
		level.Weapon.shooting = false;
	}

	[Fact]
	public void GuardWalksItsPatrolPointsInOrderAtWalkSpeedAndStopsAtEach()
	{
		level.Guard.WalkSpeed = 2;
		AIController guard = Activate(level.Guard);
		Run(1);
		Assert.Equal(0, guard.transform.position.x);
		Run(1.75f);
		Assert.Equal(guard.WalkSpeed, guard.agent.speed);
		Assert.InRange(guard.transform.position.x, 1, 2);
		Run(1.75f);
		Assert.Equal(0, guard.agent.speed);
		// Speed 0 with x just over 3 is the stop near the second patrol point, at x 4.
		Assert.InRange(guard.transform.position.x, 3, 3.2f);
		Run(5);
		Assert.InRange(guard.transform.position.x, 7, 7.2f);
		// From the last point it turns back.
		Run(2);
		Assert.InRange(guard.transform.position.x, 4.5f, 6);
	}

	[Fact]
	public void GuardOnOnePointRoutesWalksOnAndFiresOneVolleyThere()
	{
		// Each route keeps only its first point: patrol at (0, 0, 0), attack at (0, 0, 8).
		level.Guard.Patrolwaypoint.wayPoints.RemoveRange(1, 2);
		level.Guard.AttackWaypoint.wayPoints.RemoveRange(1, 2);
		AIController guard = Activate(level.Guard);
		Run(3);
		Assert.Equal(1, guard.agent.speed);
		Shoot();
		Run(20);
		Assert.Equal(50, Lost);
	}

	[Fact]
	public void PlayerShotAlertsTheGuardUnlessNoiseIsSet()
	{
		AIController guard = Activate(level.Guard);
		Run(3);
		level.Manager.isNoise = true;
		Shoot();
		Run(1);
		Assert.False(guard.isAttacked);
		Assert.False(level.Manager.isAlertSoundPlay);
		level.Manager.isNoise = false;
		Shoot();
		Run(0.5f);
		Assert.True(guard.isAttacked);
		Assert.True(level.Manager.isAlertSoundPlay);
		Assert.Equal(guard.RunSpeed, guard.agent.speed);
		// The attack points lie on z 8 and the patrol points on z 0, so z above 1 shows the guard
		// has left its patrol toward them.
		Assert.True(guard.transform.position.z > 1);
	}

	[Fact]
	public void GuardFiresAtEachAttackPointThenMovesOnInPingPongOrder()
	{
		level.Guard.Attacktime = 3.5f;
		level.Guard.EnemyFireRate = 1;
		AIController guard = Activate(level.Guard);
		Run(3);
		Shoot();
		List<int> stops = new List<int>();
		for (int step = 0; step < 112; step++) {
			Run(0.25f);
			int point = guard.AttackWaypoint.wayPoints.FindIndex(p => Vector3.Distance(p.position, guard.transform.position) < 1.1f);
			// A stop is speed 0 within 1.1 of an attack point; a repeat of the last index is
			// skipped, so each stop is listed once.
			if (guard.agent.speed == 0 && point >= 0 && (stops.Count == 0 || stops.Last() != point)) {
				stops.Add(point);
			}
		}
		// Five stops in ping-pong order; at three shots each, 5 × 3 × 10 gives 150.
		Assert.Equal(new[] { 0, 1, 2, 1, 0 }, stops);
		// Three shots a stop: 1 and 2 seconds after arriving, then every EnemyFireRate within Attacktime.
		Assert.Equal(150, Lost);
	}

	[Fact]
	public void ShotStaticShooterCrouchesFacesTheTargetAndKeepsFiring()
	{
		AIController shooter = Activate(level.Static);
		Run(1);
		Shoot();
		Run(0.5f);
		Assert.True(shooter.AnimatorComponent.GetBool("isCrouch"));
		Assert.Equal(45, shooter.transform.eulerAngles.y, 3);
		Run(4.6f);
		Assert.Equal(30, Lost);
	}

	[Fact]
	public void ShotHostageTakersFireOnceAfterHostageFireTime()
	{
		Activate(level.HostageTaker);
		level.Static.isAttackingHostage = true;
		level.Static.HostageFireTime = 3;
		level.Static.GetComponent<NPCAttack>().Hostages = level.Hostage;
		AIController guardOfHostage = Activate(level.Static);
		Run(1);
		Shoot();
		Run(2.9f);
		Assert.Equal(0, Lost);
		// 90 is the yaw of the offset (5, 0, 0) from the Static enemy at (-10, 0, 10) to the
		// hostage at (-5, 0, 10).
		Assert.Equal(90, guardOfHostage.transform.eulerAngles.y, 3);
		Run(0.2f);
		// Two shots about 3 seconds after the player's, one by each hostage-taking enemy.
		Assert.Equal(20, Lost);
		Run(5);
		Assert.Equal(20, Lost);
	}

	[Fact]
	public void HostageTimerFiresOnceAfterTimerCount()
	{
		Activate(level.HostageTaker);
		// Made through Level.Enemy, so it is in Objects and Dispose deactivates it too.
		Activate(level.Enemy("SecondTaker", AIController.EnemyType.Hostages, 5, 0, 12));
		level.Manager.StartHostageTime = true;
		Run(4.5f);
		Assert.False(level.Manager.StartHostageTime);
		Assert.Equal(0, Lost);
		Run(1);
		// One shot of 10 from two hostage takers; StartTime 5 is the TimerCount of the level's
		// single LevelManager entry.
		Assert.Equal(10, Lost);
		Assert.Equal(5, level.Manager.StartTime);
	}

	[Fact]
	public void FiretheHostageMakesTheFirstNonSniperFireOnce()
	{
		Activate(level.Sniper);
		level.Manager.FiretheHostage = true;
		Run(1);
		Assert.True(level.Manager.FiretheHostage);
		Activate(level.Guard);
		Activate(level.Static);
		Run(1);
		Assert.False(level.Manager.FiretheHostage);
		Assert.Equal(10, Lost);
	}

	[Fact]
	public void SniperSweepsItsLaserThenLocksOnTheHitMarkAndFires()
	{
		AIController sniper = Activate(level.Sniper);
		NPCAttack attack = sniper.GetComponent<NPCAttack>();
		Run(1);
		LineRenderer laser = sniper.GetComponent<LineRenderer>();
		Assert.Equal(attack.LaserOrigin.transform.position, laser.GetPosition(0));
		Assert.Equal(attack.ShotPoint.position, laser.GetPosition(1));
		Assert.InRange(sniper.transform.eulerAngles.y, 17, 19);
		// Two 16-second sweep cycles end where the first began.
		Run(30);
		Assert.InRange(sniper.transform.eulerAngles.y, -1, 1);
		Shoot();
		Run(0.5f);
		Assert.Equal(level.HitMark.transform.position, laser.GetPosition(1));
		Run(4.3f);
		Assert.Equal(0, Lost);
		Run(0.4f);
		// With the asserts around it: no shot by 4.8 s after the player's, one by 5.2 s, a second
		// within 5 s more.
		Assert.Equal(10, Lost);
		Run(5);
		Assert.Equal(20, Lost);
	}

	[Fact]
	public void HitEnemyRunsAndWhenInjuredAtHalfRunSpeed()
	{
		AIController shooter = Activate(level.Static);
		CharacterDamage damage = shooter.GetComponent<CharacterDamage>();
		Run(0.1f);
		damage.isEnemyHit = true;
		Run(0.1f);
		Assert.False(damage.isEnemyHit);
		Assert.True(shooter.AnimatorComponent.GetBool("isRun"));
		Assert.False(shooter.AnimatorComponent.GetBool("isInjuredRun"));
		damage.hitPoints = 60;
		damage.isEnemyHit = true;
		Run(0.1f);
		Assert.True(shooter.AnimatorComponent.GetBool("isInjuredRun"));
		Assert.Equal(shooter.RunSpeed / 2, shooter.agent.speed);
	}

	[Fact]
	public void AlertAtStartAlertsTheFirstSuchEnemyAndTheSniperFires()
	{
		level.Sniper.AlertAtStart = true;
		level.Mover.AlertAtStart = true;
		AIController sniper = Activate(level.Sniper), mover = Activate(level.Mover);
		// Each setting of isReachedBack alerts one AlertAtStart enemy and is cleared, so setting
		// it again alerts the mover.
		level.Manager.isReachedBack = true;
		Run(0.5f);
		Assert.True(sniper.isAttacked);
		Assert.True(level.Manager.isAlertSoundPlay);
		Assert.False(level.Manager.isReachedBack);
		Assert.False(mover.isAttacked);
		Assert.Equal(level.HitMark.transform.position, sniper.GetComponent<LineRenderer>().GetPosition(1));
		level.Manager.isReachedBack = true;
		Run(0.5f);
		Assert.True(mover.isAttacked);
		// The sniper fires FireTimeforSniper + 2 seconds after its alert, as after a shot.
		Run(3.8f);
		Assert.Equal(0, Lost);
		Run(0.4f);
		// 0.5 + 0.5 + 3.8 gives 4.8 s with no loss and 5.2 s with one shot, matching 3 + 2 = 5.
		Assert.Equal(10, Lost);
	}

	[Fact]
	public void GuardCheckingPositionIsDeactivatedAtAnAttackPointAndReturnsToPatrol()
	{
		level.Guard.isCheckforPostion = true;
		AIController guard = Activate(level.Guard);
		Run(3);
		Shoot();
		Run(2.2f);
		Assert.True(guard.gameObject.activeSelf);
		Run(1);
		Assert.False(guard.gameObject.activeSelf);
		Vector3 patrolStart = guard.Patrolwaypoint.wayPoints[0].position;
		float distance = Vector3.Distance(guard.transform.position, patrolStart);
		guard.gameObject.SetActive(true);
		Run(1);
		Assert.Equal(guard.WalkSpeed, guard.agent.speed);
		Assert.True(Vector3.Distance(guard.transform.position, patrolStart) < distance - 0.9f);
	}

	[Fact]
	public void AlertedMoverNeverFiresAndTakesCoverAtItsLastPoint()
	{
		AIController mover = Activate(level.Mover);
		Run(3);
		Shoot();
		Run(20);
		Assert.Equal(0, Lost);
		Assert.True(mover.AnimatorComponent.GetBool("Hide"));
		Assert.True(mover.agent.isStopped);
		Assert.True(mover.AnimatorComponent.applyRootMotion);
		Assert.True(Vector3.Distance(mover.transform.position, mover.AttackWaypoint.wayPoints[1].position) < 1.1f);
	}

	[Fact]
	public void NoShotWhilePausedGameOverFireBeforeHostageOrThePlayerIsDown()
	{
		Activate(level.Static);
		Run(1);
		Shoot();
		Run(1.1f);
		Assert.Equal(10, Lost);
		Action<bool>[] gates = { on => level.Manager.isPaused = on, on => level.Manager.isGameOver = on, on => level.Manager.isfireBeforeHostage = on };
		foreach (Action<bool> gate in gates) {
			gate(true);
			float lost = Lost;
			Run(3);
			Assert.Equal(lost, Lost);
			gate(false);
		}
		Run(3);
		Assert.True(Lost > 10);
		level.Player.hitPoints = 0.5f;
		Run(3);
		Assert.Equal(0.5f, level.Player.hitPoints);
	}
}
