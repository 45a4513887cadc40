/*
 * Drives one enemy character. Walking types follow NavMeshAgent waypoints and switch from a patrol
 * route to an attack route once alerted. Static, hostage and sniper types stay in place and fire
 * through an NPCAttack component. Each frame, Update swaps routes when ChangePoints is set and
 * runs Patrolling or Attack to detect arrival. It also watches the player's current weapon, where
 * shooting raises the alert, and reacts to one-shot flags on the GameManager singleton and on
 * CharacterDamage. Arrival starts WaitAfterReachingTarget, which picks the next waypoint, pauses,
 * fires while alerted and then calls TravelToPoint; snipers instead sweep and draw a laser line
 * each frame.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.AI;
using UnityEngine.UI;
public class AIController : MonoBehaviour
{
	/// <summary>
	/// Selects the branches taken throughout the class; only Attacking and MoveLeftRight use the
	/// waypoint routes, and Rocket takes only the paths shared by every type here.
	/// </summary>
	public enum EnemyType
	{
		Attacking,
		Static,
		Sniper,
		Hostages,
		Rocket,
		MoveLeftRight,
		HideLeftRight
	}

	// Script used for a character with path finding

	public EnemyType enemytype;

	public float HitPoint = 200;
	public Animator AnimatorComponent;
	public float WaitonTarget = 1.0f;
	public float Attacktime = 8.2f;
	public float RunSpeed = 1.0f;
	public float WalkSpeed = 1.0f;
	/// <summary>
	/// One-based index into a waypoint group: OnEnable, Start and ChangeWaypoints subtract 1, so
	/// the value 1 selects wayPoints[0].
	/// </summary>
	public int firstWaypoint = 1;
	public WaypointGroup Patrolwaypoint;
	public WaypointGroup AttackWaypoint;
	/// <summary>
	/// Ping-pong direction for PickNextWaypoint; a single field shared by the patrol and attack
	/// routes.
	/// </summary>
	private bool countBackwards = false;
	private bool attackFinished;
	public NavMeshAgent agent;
	public Transform curWayPoint;
	public Transform curWayPointAttack;
	public float speedAmt = 1.0f;
	private Vector3 startPosition;
	public int waypointNumber;
	/// <summary>
	/// Arrival radius in world units; a distance below it counts as reaching the waypoint.
	/// </summary>
	public float pickNextDestDist = 1.0f;
	public bool isNextPointAssigned = true;
	public bool isNextPointAssignedAttack = true;
	public Transform myTransform;
	public Image HealthBar;
	public bool isAttacked;
	/// <summary>
	/// One-shot request to swap routes, consumed and cleared by the next Update.
	/// </summary>
	public bool ChangePoints;
	public bool isFire;
	public bool CanFire;
	/// <summary>
	/// While set, Update skips movement, alert detection, facing and the sniper line.
	/// </summary>
	public bool isHit;
	public bool isLookAt;
	public bool isCheckforPostion;
	public float FireTime;
	public int Burst;

	//Sounds:
	public AudioClip[] FiringSounds;
	public AudioClip[] AttackSounds;
	public AudioClip SniperFireSound;
	private AudioSource audiosource;

	[HideInInspector]
	public PlayerWeapons PlayerWeaponsComponent;
	private WeaponBehavior WeaponBehaviorComponent;
	NPCAttack EnemyAttack;

	public FPSPlayer fpsplayer;
	public GameObject Player;
	[HideInInspector]
	public GameObject playerObj;
	public GameObject HitMark;
	bool RotateLeft = false;
	bool RotateRight = true;
	bool isHide = false;

	public float EnemyFireRate = 1.5f;
	//Line Renderer
	public Color c1 = Color.yellow;
	public Color c2 = Color.red;
	public int lengthOfLineRenderer = 20;
	public AudioSource AttackSoundsClips;
	public bool isCrouched;
	public bool CanCrouched = true;

	/// <summary>
	/// Runs on every enable, including the first one before Start, so the sniper sweep restarts
	/// each time the object is reactivated.
	/// </summary>
	private void OnEnable() {
		// you need to get these references.
		myTransform = transform;

		if (enemytype == EnemyType.Sniper) {
			StartCoroutine("SetRotationEnemy");
		}

		// initialize the index, positions, and speed
		if (enemytype == EnemyType.Attacking || enemytype == EnemyType.MoveLeftRight) {
			curWayPoint = Patrolwaypoint.wayPoints[firstWaypoint - 1];
			startPosition = curWayPoint.position;
			speedAmt = WalkSpeed;
			TravelToPoint(curWayPoint.position);
		}

		if (enemytype == EnemyType.Static) {
			AnimatorComponent.SetBool("isSniper", false);
		}
	}


	/// <summary>
	/// Counts whole seconds on the shared GameManager.StartTime by restarting itself each second,
	/// then fires once when the count reaches the level's TimerCount; with TimerCount 5 and
	/// StartTime at 0 it fires after about five seconds.
	/// </summary>
	public IEnumerator StartTimer() {
		Debug.Log("Timer Start");
		yield return new WaitForSeconds(1);
		GameManager.Instance.StartTime++;
		if (GameManager.Instance.StartTime >= GameManager.Instance.levelManager[GameManager.Instance.getCurrentLevel()].TimerCount) {
			Fire();
		} else {
			StartCoroutine(StartTimer());
		}
	}
	// initialize values
	void Start()
	{
		if (enemytype == EnemyType.Attacking || enemytype == EnemyType.MoveLeftRight) {
			curWayPoint = Patrolwaypoint.wayPoints[firstWaypoint - 1];
			startPosition = curWayPoint.position;
			speedAmt = WalkSpeed;
			TravelToPoint(curWayPoint.position);
			AnimatorComponent.SetBool("isSniper", false);
		}
		else if (enemytype == EnemyType.Sniper) {
			// The vertex count set below is overwritten by DrawLine, which uses two points every
			// frame.
			LineRenderer lineRenderer = gameObject.AddComponent<LineRenderer>();
			lineRenderer.material = new Material(Shader.Find("Particles/Additive"));
			lineRenderer.SetColors(c1, c2);
			// set width of the renderer
			lineRenderer.SetWidth(0.08f, 0.08f);
			lineRenderer.SetVertexCount(lengthOfLineRenderer);
			AnimatorComponent.SetBool("isSniper", false);
		}
		if (HitMark == null) {
			HitMark = GameObject.FindGameObjectWithTag("HitMark");
		}
		playerObj = Camera.main.transform.GetComponent<CameraControl>().playerObj;
		EnemyAttack = GetComponent<NPCAttack>();
		PlayerWeaponsComponent = Camera.main.transform.GetComponent<CameraControl>().weaponObj.GetComponentInChildren<PlayerWeapons>();
		audiosource = GetComponent<AudioSource>();
		fpsplayer = FindObjectOfType<FPSPlayer>().GetComponent<FPSPlayer>();
		Player = FindObjectOfType<FPSPlayer>().gameObject;
		// Starting hit points are kept so later code can tell an untouched enemy (equal values)
		// from an injured one.
		Damage = GetComponent<CharacterDamage>().hitPoints;
	}

	/// <summary>
	/// Heads for the firstWaypoint entry of whichever group is passed and stores it in
	/// curWayPointAttack. TravelToPoint uses speedAmt as it stands at call time, so Update sets
	/// RunSpeed before the attack swap, while after the patrol swap the new WalkSpeed reaches the
	/// agent only on the next TravelToPoint.
	/// </summary>
	void ChangeWaypoints(WaypointGroup waypoints)
	{
		if (enemytype == EnemyType.Attacking || enemytype == EnemyType.MoveLeftRight) {
			curWayPointAttack = waypoints.wayPoints[firstWaypoint - 1];
			startPosition = curWayPointAttack.position;
			TravelToPoint(curWayPointAttack.position);

		}
	}

	public void FindNearestPoint()
	{ }

	/// <summary>
	/// Runs each frame while not alerted. waypointNumber is refreshed to the current point's index
	/// because PickNextWaypoint needs it once arrival starts WaitAfterReachingTarget.
	/// </summary>
	public void Patrolling()
	{
		if (enemytype == EnemyType.Attacking || enemytype == EnemyType.MoveLeftRight) {
			Vector3 position = curWayPoint.position;
			float distance = Vector3.Distance(position, myTransform.position);

			// The "assigned" flag makes arrival fire only once per waypoint. It is cleared when
			// the point is reached and set again once the guard is outside the radius.
			if (distance >= pickNextDestDist && !isNextPointAssigned) {
				isNextPointAssigned = true;
			}

			if (isNextPointAssigned) {
				waypointNumber = Patrolwaypoint.wayPoints.IndexOf(curWayPoint);

				if (distance < pickNextDestDist) {


					isNextPointAssigned = false;

					if (Patrolwaypoint.wayPoints.Count == 1) {
						speedAmt = 1.0f;

						startPosition = position;
					}

					if (Vector3.Distance(position, myTransform.position) < pickNextDestDist) {

						// Stopping by name first keeps at most one arrival wait running.
						StopCoroutine("WaitAfterReachingTarget");
						StartCoroutine("WaitAfterReachingTarget");
					}
				}
			}


		}
	}

	/// <summary>
	/// Mirrors Patrolling against AttackWaypoint and curWayPointAttack; with a single attack
	/// waypoint the speed becomes RunSpeed instead of 1.
	/// </summary>
	public void Attack()
	{
		if (enemytype == EnemyType.Attacking || enemytype == EnemyType.MoveLeftRight) {
			Vector3 position = curWayPointAttack.position;
			float distance = Vector3.Distance(position, myTransform.position);

			if (distance >= pickNextDestDist && !isNextPointAssignedAttack) {
				isNextPointAssignedAttack = true;
			}

			if (isNextPointAssignedAttack) {
				waypointNumber = AttackWaypoint.wayPoints.IndexOf(curWayPointAttack);

				if (distance < pickNextDestDist) {

					isNextPointAssignedAttack = false;

					if (AttackWaypoint.wayPoints.Count == 1) {
						speedAmt = RunSpeed;
						startPosition = position;
					}

					if (Vector3.Distance(position, myTransform.position) < pickNextDestDist) {

						StopCoroutine("WaitAfterReachingTarget");
						StartCoroutine("WaitAfterReachingTarget");
					}
				}
			}


		}
	}

	void Update()
	{
		if (!isHit) {
			// Attack routes start at index 0 of the route; the patrol swap sets waypointNumber to
			// 1 until the next arrival check recomputes it.
			if (ChangePoints && isAttacked) {
				ChangePoints = false;
				speedAmt = RunSpeed;
				ChangeWaypoints(AttackWaypoint);
				waypointNumber = 0;
			}
			else if (ChangePoints && !isAttacked) {
				ChangePoints = false;
				ChangeWaypoints(Patrolwaypoint);
				speedAmt = WalkSpeed;
				waypointNumber = 1;
			}

			if (isAttacked) {
				Attack();
			}
			else {
				Patrolling();
			}

			// Read again each frame because the player's current weapon can change.
			WeaponBehaviorComponent = PlayerWeaponsComponent.CurrentWeaponBehaviorComponent;
			if (WeaponBehaviorComponent != null && WeaponBehaviorComponent.shooting) {
				if (!GameManager.Instance.isNoise) {
					// isFire latches, so the alert setup runs once while the player shoots.
					if (!isFire) {
						isAttacked = true;
						GameManager.Instance.isAlertSoundPlay = true;
						ChangePoints = true;
						isFire = true;
						isSniperFire = true;
						if (enemytype == EnemyType.Static) {
							AttackedOfStatic();
						}
						else if (enemytype == EnemyType.Hostages) {
							AttackedOfHostage();
						}
						else if (enemytype == EnemyType.MoveLeftRight) {
							AnimatorComponent.SetBool("isRun", true);
						}
					}
					// This sits outside the isFire latch, so a random attack clip is picked and
					// played again on each frame the player's weapon reports shooting.
					if (AttackSounds.Length > 0 && !GameManager.Instance.isGameOver && !GameManager.Instance.isPaused && AttackSoundsClips != null) {
						AttackSoundsClips.clip = AttackSounds[Random.Range(0, AttackSounds.Length)];
						AttackSoundsClips.enabled = true;
						AttackSoundsClips.Play();
					}
				}
			}
			if (isLookAt) {
				if (enemytype != EnemyType.Hostages && enemytype != EnemyType.Sniper) {
					// Non-hostage shooters face the camera's TargetPos, or the hostage while
					// isAttackingHostage is set.
					if (!isAttackingHostage) {
						transform.LookAt(Camera.main.transform.GetComponent<CameraControl>().TargetPos.transform.position);
					}
					else {
						transform.LookAt(EnemyAttack.Hostages.transform.position);
					}
				}
			}

			if (enemytype == EnemyType.Sniper) {
				DrawLine();
			}
		}


		if (GameManager.Instance.StartHostageTime && GameManager.Instance.levelManager[GameManager.Instance.getCurrentLevel()].isTimeBase && enemytype == EnemyType.Hostages) {

			// Clearing the shared flag means the first hostage-type enemy whose Update sees it
			// starts the timer.
			GameManager.Instance.StartHostageTime = false;
			StartCoroutine(StartTimer());
		}
		if (GameManager.Instance.FiretheHostage && enemytype != EnemyType.Sniper) {
			Debug.Log("Hostage Fire");
			// One-shot shared flag: the first non-sniper enemy whose Update reads it fires and
			// clears it.
			GameManager.Instance.FiretheHostage = false;
			EnemyAttack.FireNew();
		}
		// The hit flag is consumed here. Unchanged hit points mean a plain run; otherwise the
		// injured run uses half of RunSpeed, so RunSpeed 4 gives 2.
		if (GetComponent<CharacterDamage>().isEnemyHit) {
			GetComponent<CharacterDamage>().isEnemyHit = false;
			if (Damage == GetComponent<CharacterDamage>().hitPoints) {
				AnimatorComponent.SetBool("isRun", true);
			}
			else {
				AnimatorComponent.SetBool("isRun", false);
				AnimatorComponent.SetBool("isSniper", false);
				AnimatorComponent.SetBool("isInjuredRun", true);
				agent.speed = RunSpeed / 2;
				speedAmt = RunSpeed / 2;
			}
		}
		// Repeats the gunfire alert once for enemies marked AlertAtStart when the game signals
		// isReachedBack.
		if (GameManager.Instance.isReachedBack && AlertAtStart) {
			Debug.Log("Alert At Start");
			GameManager.Instance.isReachedBack = false;
			isAttacked = true;
			AlertAtStart = false;
			GameManager.Instance.isAlertSoundPlay = true;
			ChangePoints = true;
			isFire = true;
			isSniperFire = true;
			if (enemytype == EnemyType.Static) {
				AttackedOfStatic();
			}
			else if (enemytype == EnemyType.Hostages) {
				AttackedOfHostage();
			}
			else if (enemytype == EnemyType.MoveLeftRight) {
				AnimatorComponent.SetBool("isRun", true);
			}
		}
	}

	public float Damage;
	public bool AlertAtStart;
	public bool isAttackingHostage;
	private bool isSniperFire;

	public void HealtCheck(float damage)
	{
	}
	IEnumerator Death()
	{
		yield return new WaitForSeconds(1.0f);
	}

	/// <summary>
	/// Walks the route back and forth. With three points and starting forward, indices go 0, 1, 2,
	/// 1, 0, 1, with countBackwards flipping at each end.
	/// </summary>
	Transform PickNextWaypoint(WaypointGroup waypoints, Transform currentWaypoint, int curWaypointNumber)
	{
		Transform nextWaypoint = currentWaypoint;
		if (!countBackwards) {
			if (curWaypointNumber < waypoints.wayPoints.Count - 1) {
				nextWaypoint = waypoints.wayPoints[curWaypointNumber + 1];
			}
			else if (curWaypointNumber > 0) {
				// Reaching the last index turns back to the one before it. A single waypoint stays
				// the next one.
				nextWaypoint = waypoints.wayPoints[curWaypointNumber - 1];
				countBackwards = true;
			}
		}
		else {
			if (curWaypointNumber != 0) {
				nextWaypoint = waypoints.wayPoints[curWaypointNumber - 1];
			}
			else {
				nextWaypoint = waypoints.wayPoints[curWaypointNumber + 1];
				countBackwards = false;
			}
		}

		return nextWaypoint;
	}

	//Travel to the next warpoints
	void TravelToPoint(Vector3 position)
	{
		// The agent is only steered while active and enabled; the animator is updated either way.
		if (agent.isActiveAndEnabled) {

			agent.SetDestination(position);
			agent.Resume();
			agent.speed = speedAmt;
		}

		if (isAttacked) {
			AnimatorComponent.SetFloat("Speed", 1);
			if (enemytype != EnemyType.MoveLeftRight) {
				AnimatorComponent.SetBool("IsAware", true);

				// An injured enemy switches to the injured run, and the halved speed overrides the
				// agent speed set above.
				if (Damage == GetComponent<CharacterDamage>().hitPoints) {
					AnimatorComponent.SetBool("isRun", true);
				}
				else {
					AnimatorComponent.SetBool("isInjuredRun", true);
					agent.speed = RunSpeed / 2;
					speedAmt = RunSpeed / 2;
				}
			}
		}
		else {
			AnimatorComponent.SetFloat("Speed", 1);
		}
	}
	/// <summary>
	/// Stops movement animations, crouches if allowed and starts repeated firing; while attacking a
	/// hostage it uses the hostage behaviour instead.
	/// </summary>
	public void AttackedOfStatic()
	{

		isLookAt = true;
		StopAnimations();
		if (!isAttackingHostage) {
			if (CanCrouched) {
				AnimatorComponent.SetBool("isCrouch", true);
			}
			AnimatorComponent.SetBool("IsAware", false);
			isCrouched = true;
			Firing();
		}
		else {
			AttackedOfHostage();
		}
	}
	public void AttackedOfHostage()
	{
		isLookAt = true;
		StopAnimations();
		AnimatorComponent.SetBool("isSniper", true);
		// Fires once after HostageFireTime seconds, 10 by default, unless a CancelInvoke clears it
		// first.
		Invoke("Fire", HostageFireTime);
	}

	IEnumerator WaitAfterReachingTarget()
	{
		// Arrival plays a random firing clip unless the game is over.
		if (FiringSounds.Length > 0 && !GameManager.Instance.isGameOver) {
			audiosource.clip = FiringSounds[Random.Range(0, FiringSounds.Length)];
			audiosource.Play();
		}

		if (isAttacked) {
			// isHide is set inside HideEnemy, so a MoveLeftRight enemy starts hiding only the
			// first time it reaches the last attack waypoint.
			if (waypointNumber == AttackWaypoint.wayPoints.Count - 1 && enemytype == EnemyType.MoveLeftRight && !isHide) {
				StartCoroutine(HideEnemy());
			}
			else if (enemytype != EnemyType.MoveLeftRight) {
				curWayPointAttack = PickNextWaypoint(AttackWaypoint, curWayPointAttack, waypointNumber);
				// Random.Range with ints excludes the upper bound and gives 1 to 3, so values 1
				// and 2 crouch (two chances in three) and 3 stands aware.
				int randomNum = Random.Range(1, 4);
				bool isCrouchedLocal = randomNum <= 2;
				bool IsAwareLocal = randomNum > 2;
				AnimatorComponent.SetBool("IsAware", IsAwareLocal);
				if (CanCrouched) {
					AnimatorComponent.SetBool("isCrouch", isCrouchedLocal);
				}
				else {
					AnimatorComponent.SetBool("isSniper", true);
					AnimatorComponent.SetBool("IsAware", true);
				}
				isLookAt = true;
				isCrouched = isCrouchedLocal;
			}
			else if (enemytype == EnemyType.MoveLeftRight && waypointNumber != AttackWaypoint.wayPoints.Count - 1) {
				curWayPointAttack = PickNextWaypoint(AttackWaypoint, curWayPointAttack, waypointNumber);
			}
			StopAnimations();
			agent.speed = 0;
			if (isCheckforPostion) {
				Debug.Log("WaitAfterReachingTarget = " + waypointNumber);
				yield return new WaitForSeconds(1f);
				// Deactivating the object also stops this coroutine, so the travel below is never
				// reached.
				gameObject.SetActive(false);
			}

		}
		else {
			if (waypointNumber == Patrolwaypoint.wayPoints.Count - 1 && enemytype == EnemyType.MoveLeftRight && !isHide) {
				StartCoroutine(HideEnemy());
			}
			else if (enemytype != EnemyType.MoveLeftRight || waypointNumber != Patrolwaypoint.wayPoints.Count - 1) {
				curWayPoint = PickNextWaypoint(Patrolwaypoint, curWayPoint, waypointNumber);
			}
			agent.speed = 0;
			StopAnimations();
		}

		yield return new WaitForSeconds(1f);
		AnimatorComponent.SetFloat("WalkAngle", 0);
		AnimatorComponent.SetFloat("Speed", 0);
		// Clears pending Fire invokes so a new InvokeRepeating does not stack on an old one.
		CancelInvoke();
		if (isAttacked) {
			Firing();
		}
		if (isAttacked) {
			// Firing repeats for Attacktime seconds while the enemy holds position.
			yield return new WaitForSeconds(Attacktime);
			if (AttackSounds.Length > 0 && !GameManager.Instance.isGameOver && !GameManager.Instance.isPaused && AttackSoundsClips != null) {
				AttackSoundsClips.clip = AttackSounds[Random.Range(0, AttackSounds.Length)];
				AttackSoundsClips.enabled = true;
				AttackSoundsClips.Play();
			}
		}
		else {
			yield return new WaitForSeconds(WaitonTarget);
		}

		// Stops the repeated firing before the enemy moves on.
		CancelInvoke();
		isLookAt = false;
		AnimatorComponent.SetBool("IsAware", false);
		AnimatorComponent.SetBool("isShooting", false);
		// Resumes travel toward whichever target the arrival step chose.
		if (isAttacked) {
			TravelToPoint(curWayPointAttack.position);
		}
		else {
			TravelToPoint(curWayPoint.position);
		}
	}

	public void Firing()
	{
		// The first shot comes after 1 second and then every EnemyFireRate seconds; with 1.5 that
		// gives shots at 1, 2.5 and 4 seconds.
		InvokeRepeating("Fire", 1f, EnemyFireRate);
	}
	void Fire()
	{
		if (!GameManager.Instance.isPaused) {
			AnimatorComponent.SetBool("IsAware", true);
			// When the player is dead, the game is over or the type is MoveLeftRight, no shot is
			// made and the audio source is disabled.
			if (fpsplayer.hitPoints < 1 || GameManager.Instance.isGameOver || enemytype == EnemyType.MoveLeftRight) {
				if (audiosource) {
					audiosource.enabled = false;
				}
			}
			else {
				// Shots are held back while GameManager.isfireBeforeHostage is set.
				if (!GameManager.Instance.isfireBeforeHostage) {
					EnemyAttack.FireNew();
				}
			}
		}
	}
	public void StopAnimations()
	{
		AnimatorComponent.SetBool("IsAware", false);
		AnimatorComponent.SetFloat("Speed", 0);
		AnimatorComponent.SetBool("isRun", false);
		AnimatorComponent.SetBool("isInjuredRun", false);
	}




	public float FireTimeforSniper = 10;
	public float HostageFireTime = 10;

	/// <summary>
	/// After wait seconds the sniper turns alerted, then fires once two seconds later; with the
	/// default FireTimeforSniper of 10 the shot comes about 12 seconds after DrawLine starts it.
	/// </summary>
	public IEnumerator SniperAttack(float wait)
	{
		Debug.Log("Co-routine Called");
		yield return new WaitForSeconds(wait);
		isAttacked = true;
		isLookAt = true;
		yield return new WaitForSeconds(2);
		if (!GameManager.Instance.isGameOver) {
			EnemyAttack.FireNew();
			isSniperFire = true;
		}
	}
	private void DrawLine()
	{
		AnimatorComponent.SetBool("IsAware", true);
		AnimatorComponent.SetBool("isSniper", true);

		LineRenderer lineRenderer = GetComponent<LineRenderer>();
		// set the amount of points in the renderer
		lineRenderer.SetVertexCount(2);

		// set the in world position of each point in the renderer
		if (isAttacked) {
			lineRenderer.SetWidth(0.01f, 0.01f);
			lineRenderer.SetPosition(0, EnemyAttack.LaserOrigin.transform.position);
			lineRenderer.SetPosition(1, HitMark.transform.position);
			isLookAt = true;
		}
		else {
			lineRenderer.SetWidth(0.05f, 0.05f);
			lineRenderer.SetPosition(0, EnemyAttack.LaserOrigin.transform.position);
			lineRenderer.SetPosition(1, EnemyAttack.ShotPoint.position);
			RotateEnemy();
		}

		if (isSniperFire) {
			isSniperFire = false;
			// Started by name with an argument so the stop by name above can cancel a pending shot
			// before restarting it.
			StopCoroutine("SniperAttack");
			StartCoroutine("SniperAttack", FireTimeforSniper);
		}
	}
	/// <summary>
	/// Turns 0.3 degrees per frame, so the speed depends on frame rate: at 60 frames per second
	/// that is 18 degrees per second, or 36 per two-second sweep step.
	/// </summary>
	void RotateEnemy()
	{
		if (RotateRight && !RotateLeft) {
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 0.3f, transform.eulerAngles.z);
		}
		else if (RotateLeft && !RotateRight) {
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y - 0.3f, transform.eulerAngles.z);
		}
	}
	public IEnumerator SetRotationEnemy()
	{
		// The sweep cycle lasts 16 seconds: turn right, pause, turn left, pause, turn left again,
		// pause, turn right, pause. Each step lasts 2 seconds, and the coroutine then restarts
		// itself with the right turn.
		yield return new WaitForSeconds(2f);
		RotateRight = false;
		RotateLeft = false;
		yield return new WaitForSeconds(2f);
		RotateRight = false;
		RotateLeft = true;
		yield return new WaitForSeconds(2f);
		RotateRight = false;
		RotateLeft = false;
		yield return new WaitForSeconds(2f);
		RotateRight = false;
		RotateLeft = true;
		yield return new WaitForSeconds(2f);
		RotateRight = false;
		RotateLeft = false;
		yield return new WaitForSeconds(2f);
		RotateRight = true;
		RotateLeft = false;
		yield return new WaitForSeconds(2f);
		RotateRight = false;
		RotateLeft = false;
		yield return new WaitForSeconds(2f);
		RotateRight = true;
		StartCoroutine(SetRotationEnemy());
	}
	public float CoverInTime = 4;
	public float CoverOutTime = 4;
	/// <summary>
	/// Waits CoverInTime, plays the hide animation with the agent stopped and root motion on, then
	/// restarts after CoverOutTime. With both at 4 the cycle repeats every 8 seconds, and isHide
	/// stays true throughout.
	/// </summary>
	IEnumerator HideEnemy()
	{
		isHide = true;
		yield return new WaitForSeconds(CoverInTime);
		AnimatorComponent.SetBool("Hide", true);
		agent.Stop();
		AnimatorComponent.applyRootMotion = true;
		yield return new WaitForSeconds(CoverOutTime);
		StartCoroutine(HideEnemy());
	}
}
