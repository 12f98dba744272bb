/*
 * Drives the level scripts through the test host and checks what each one visibly does:
 * velocities, animator states, spawned clones, sounds and destroyed objects. Each fixture method
 * builds a small scene through Scene, wires the component fields with tuple assignments and
 * returns the script under test. All fixtures but Turret also take one Host.Step. The tests then
 * move the player or camera, send collision, trigger or touch messages, and advance time with
 * Host.Step or Host.Run before asserting. Every fixture call clears the scene, so a test that
 * calls several fixtures checks them one after another, never side by side.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test starts from the reset in HostTest's constructor. The assembly attribute there turns
/// off parallel runs, which these tests need because Host, PlayerPrefs, Time and Camera.main are
/// shared static state.
/// </summary>
public class LevelTests : HostTest
{
	/// <summary>
	/// Tagged MainCamera so that Camera.main finds it. The visibility checks in the saw, tire,
	/// turret and EasyChoro tests depend on where this camera sits.
	/// </summary>
	static Camera Cam(float x = 0)
	{
		Camera camera = Obj("MainCamera", x).AddComponent<Camera>();
		// Obj has already set x; this line only moves the camera back to z = -10, in front of the
		// z = 0 plane where Obj puts every object.
		camera.transform.position = new Vector3(x, 0, -10);
		return camera;
	}

	/// <summary>A prefab kept out of the scene: a body that scripts clone and throw.</summary>
	static Transform ShotPrefab(string name = "shot")
	{
		GameObject shot = Host.Prefab(new GameObject(name));
		// The Rigidbody2D is needed because Velocity reads each clone's body.
		shot.AddComponent<Rigidbody2D>();
		return shot.transform;
	}

	/// <summary>
	/// Unity names instantiated copies "&lt;name&gt;(Clone)", so this counts spawned shots but not
	/// the prefab. Giving prefabs their own names, such as missile, fixedShot, left and right,
	/// keeps their counts apart.
	/// </summary>
	static GameObject[] Shots(string name = "shot") => Host.scene.Where(g => g.name == name + "(Clone)").ToArray();
	static Vector2 Velocity(GameObject g) => g.GetComponent<Rigidbody2D>().velocity;
	static float X(Component c) => c.transform.position.x;
	/// <summary>
	/// Sends the collision message straight to the object, so no physics contact is needed. The
	/// receiver sees other through the Collision2D built here.
	/// </summary>
	static void Hit(Component c, GameObject other) => c.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(other));
	/// <summary>
	/// Adds a new BoxCollider2D to other on every call and passes it as the trigger argument. The
	/// swim test later reads that same collider back with GetComponent for OnTriggerExit2D.
	/// </summary>
	static void Enter(Component c, GameObject other) => c.gameObject.SendMessage("OnTriggerEnter2D", other.AddComponent<BoxCollider2D>());

	/// <summary>
	/// Static and shared by every Hero call. V1 compares the controller and audio fields against
	/// these numbers and checks the animator controller by reference.
	/// </summary>
	static readonly HeroSpecifications Che = new HeroSpecifications
	{
		animatorController = new RuntimeAnimatorController(), speed = 7, movementStyle = MovementStyle.DIGITAL, canDoubleJump = true,
		jumpVelocity = 12, doubleJumpVelocity = 9, jumpHeldTime = 0.3f, canWallJump = true, canWallSlide = true,
		edgeDetectionOffset = 0.2f, jumpAudioPitch = 1.2f, damageAudioPitch = 0.8f,
	};

	static SetupHero Hero(string selected)
	{
		// Written before the scene is built. HostTest deletes all PlayerPrefs for each test, so
		// this is the only selection a test sees.
		PlayerPrefs.SetString("Selected", selected);
		SetupHero hero = null;
		Scene(() =>
		{
			GameObject o = Obj("Player");
			o.AddComponent<RaycastCharacterController2D>();
			Obj("sprite", parent: o).AddComponent<Animator>();
			hero = o.AddComponent<SetupHero>();
			(hero.Che, hero.jumpSound, hero.damageSound) = (Che, o.AddComponent<AudioSource>(), o.AddComponent<AudioSource>());
		});
		Host.Step();
		return hero;
	}

	[Fact]
	public void V1_SetupHeroCopiesSelectedHero()
	{
		SetupHero hero = Hero("Che");
		var c = hero.GetComponent<RaycastCharacterController2D>();
		// Each expected value pairs with a Che field: speed 7 becomes walkSpeed, and jumpVelocity
		// 12, doubleJumpVelocity 9 and jumpHeldTime 0.3 land on the jump settings.
		Assert.Equal((7f, MovementStyle.DIGITAL, true, 12f, 9f, 0.3f), (c.movement.walkSpeed, c.movement.movementStyle, c.jump.canDoubleJump, c.jump.jumpVelocity, c.jump.doubleJumpVelocity, c.jump.jumpHeldTime));
		Assert.Equal((true, true, 0.2f), (c.wall.canWallJump, c.wall.canWallSlide, c.wall.edgeDetectionOffset));
		Assert.Same(Che.animatorController, hero.GetComponentInChildren<Animator>().runtimeAnimatorController);
		Assert.Equal((1.2f, 0.8f), (hero.jumpSound.pitch, hero.damageSound.pitch));
	}

	[Fact]
	public void SetupHeroUnknownNameChangesNothing()
	{
		SetupHero hero = Hero("Nobody");
		var c = hero.GetComponent<RaycastCharacterController2D>();
		Assert.Equal((0f, false, 0f), (c.movement.walkSpeed, c.jump.canDoubleJump, c.jump.jumpVelocity));
		Assert.Null(hero.GetComponentInChildren<Animator>().runtimeAnimatorController);
		// 1 is the AudioSource's default pitch, so no hero pitch was applied for an unknown name.
		Assert.Equal(1f, hero.jumpSound.pitch);
	}

	static ChoroLvl Choro(float playerX, float playerY = 0)
	{
		ChoroLvl choro = null;
		Scene(() =>
		{
			Obj("Player", playerX, playerY);
			GameObject o = Obj("choro");
			o.AddComponent<Rigidbody2D>();
			o.AddComponent<BoxCollider2D>();
			o.AddComponent<AudioSource>();
			o.AddComponent<Animator>();
			// The tuple below sets patrol bounds -1..1, patrol speed 1, chase speed 3 and
			// detection distances of 3 across and 1 up. V2 and the patrol test read their expected
			// velocities from these.
			choro = o.AddComponent<ChoroLvl>();
			(choro.minXPatrol, choro.maxXPatrol, choro.patrolSpeed, choro.chaseSpeed, choro.distanceXForDetection, choro.distanceYForDetection) = (-1, 1, 1, 3, 3, 1);
			// bounceAmount 25 is the stomp bounce that StompKillsAndBouncesExceptFromUp expects.
			// fallSpeed 2 is the gravityScale after death, and timeToDestroy 1 is the second
			// before the object is gone.
			var die = o.AddComponent<ChoroDie>();
			(die.killBox, die.bounceAmount, die.fallSpeed, die.timeToDestroy) = (Obj("kill", parent: o).AddComponent<BoxCollider2D>(), 25, 2, 1);
			o.AddComponent<ChoroLvlAnimator>();
		});
		Host.Step();
		return choro;
	}

	[Fact]
	public void V2_ChoroPatrolsChasesAndDiesWhenStomped()
	{
		// With the player at x 50, far beyond detection distance 3, the choro is still patrolling
		// at speed 1 inside its -1..1 bounds after 2.5 s, moving left at that moment.
		ChoroLvl choro = Choro(50);
		Animator animator = choro.GetComponent<Animator>();
		Host.Run(2.5f);
		Assert.Equal(-1, choro.rigidbody2D.velocity.x);
		Assert.InRange(X(choro), -1, 1);
		Assert.Equal(0, animator.GetInteger("State"));

		// With the player at x 2, the gap is 2 across (under 3) and 0 up. After the fixture's
		// single step the choro is already chasing at chaseSpeed 3 toward the player, with State
		// 1.
		choro = Choro(2);
		animator = choro.GetComponent<Animator>();
		Assert.Equal((3f, 1), (choro.rigidbody2D.velocity.x, animator.GetInteger("State")));
		Host.Run(1);
		Assert.Equal((0f, 2), (choro.rigidbody2D.velocity.x, animator.GetInteger("State")));

		ChoroDie die = choro.GetComponent<ChoroDie>();
		// A touch from below on the kill script. One step later the choro shows dying State 3,
		// plays its sound, has everything disabled and has gravityScale equal to fallSpeed 2.
		Touch(die, RC_Direction.DOWN);
		Host.Step();
		Assert.Equal(3, animator.GetInteger("State"));
		Assert.True(die.GetComponent<AudioSource>().isPlaying);
		Assert.False(choro.enabled || die.killBox.enabled || die.GetComponent<BoxCollider2D>().enabled);
		Assert.Equal(2, choro.rigidbody2D.gravityScale);
		Host.Run(1);
		// Unity's bool conversion is false for a destroyed object, so this checks removal after
		// timeToDestroy 1.
		Assert.False(choro.gameObject);
	}

	[Fact]
	public void ChoroPatrolsWhenEitherDistanceIsOut()
	{
		// The across gap of 2 is within 3, but the up gap of 1 equals distanceYForDetection 1. A
		// gap equal to the limit already counts as out of range, so the choro patrols at speed 1.
		ChoroLvl choro = Choro(2, 1);
		Assert.True(choro.isPatroling);
		Assert.Equal(1, choro.rigidbody2D.velocity.x);
	}

	static EasyChoro Easy(float x)
	{
		EasyChoro walker = null;
		Scene(() =>
		{
			// The camera stands at x 0 while the walker is placed at x 20, out of view.
			Cam();
			GameObject o = Obj("easyChoro", x);
			o.AddComponent<Rigidbody2D>();
			o.AddComponent<SpriteRenderer>();
			o.AddComponent<Animator>();
			walker = o.AddComponent<EasyChoro>();
			walker.speed = 2;
			// The turn trigger is a child that points back to the walker through easyChoroScript.
			// The head carries the stomp script, while its killBox is the root's own
			// BoxCollider2D.
			Obj("turn", x, 0, o).AddComponent<EasyChoroChangeDirection>().easyChoroScript = walker;
			GameObject head = Obj("head", x, 0, o);
			head.AddComponent<BoxCollider2D>();
			head.AddComponent<AudioSource>();
			var die = head.AddComponent<EasyChoroDie>();
			(die.killBox, die.bounceAmount, die.fallSpeed, die.timeToDestroy) = (o.AddComponent<BoxCollider2D>(), 25, 2, 1);
			o.AddComponent<EasyChoroAnimator>().easyChoroDieScript = die;
			// Both the animator and the Guarimba handler reach the death state through the head's
			// EasyChoroDie.
			o.AddComponent<DieWithGuarimba>().easyChoroDieScript = die;
		});
		Host.Step();
		return walker;
	}

	[Fact]
	public void V3_EasyChoroWalksOnceSeenTurnsAtSceneryAndDies()
	{
		EasyChoro walker = Easy(20);
		Host.Step();
		// The camera has not seen it yet, so it stands still.
		Assert.Equal(0, walker.rigidbody2D.velocity.x);
		Camera.main.transform.position = new Vector3(20, 0, -10);
		Host.Step();
		// The camera passes over the walker once and leaves again. The walker keeps walking at
		// speed 2, rotated 180 degrees about y, so being seen once is enough to start it.
		Camera.main.transform.position = new Vector3(0, 0, -10);
		Host.Step();
		Assert.Equal(2, walker.rigidbody2D.velocity.x);
		Assert.Equal(Quaternion.Euler(0, 180, 0), walker.transform.rotation);

		var turn = walker.GetComponentInChildren<EasyChoroChangeDirection>();
		GameObject hitBox = Obj("Player");
		hitBox.AddComponent<HitBox2D>();
		// A Player with a HitBox2D entering the turn trigger leaves the direction as it is. An
		// object tagged wall flips the velocity from 2 to -2.
		Enter(turn, hitBox);
		Host.Step();
		Assert.Equal(2, walker.rigidbody2D.velocity.x);
		Enter(turn, Obj("wall"));
		Host.Step();
		Assert.Equal(-2, walker.rigidbody2D.velocity.x);

		var die = walker.GetComponentInChildren<EasyChoroDie>();
		// A rock does not kill; an object tagged Guarimba does. The kill shows one step later as
		// the Dead bool, a disabled walker and gravityScale equal to fallSpeed 2.
		Hit(walker, Obj("rock"));
		Assert.False(die.isDead);
		Hit(walker, Obj("Guarimba"));
		Host.Step();
		Assert.True(walker.GetComponent<Animator>().GetBool("Dead"));
		Assert.False(walker.enabled);
		Assert.Equal(2, walker.rigidbody2D.gravityScale);
	}

	static ImprovedPatrol Soldier(float playerX, float playerY = 0, float x = 0)
	{
		ImprovedPatrol soldier = null;
		Scene(() =>
		{
			Obj("Player", playerX, playerY);
			GameObject o = Obj("GNB", x);
			o.AddComponent<Rigidbody2D>();
			o.AddComponent<BoxCollider2D>();
			o.AddComponent<Animator>();
			// Offsets of 1 on each side, a shot prefab and a shoot sound. The shot speed 5 seen in
			// the tests is not set here.
			soldier = o.AddComponent<ImprovedPatrol>();
			(soldier.rightOffsetX, soldier.leftOffsetX, soldier.shotPrefab, soldier.shootSound) = (1, 1, ShotPrefab(), o.AddComponent<AudioSource>());
			o.AddComponent<GNBAnimatorScript>();
			GameObject head = Obj("head", 0, 0, o);
			head.AddComponent<BoxCollider2D>();
			// The head's EnemyDieScript is the stomp target. Its collider and the root's are the
			// two checked as disabled after death.
			head.AddComponent<EnemyDieScript>().dieSound = head.AddComponent<AudioSource>();
		});
		Host.Step();
		return soldier;
	}

	[Fact]
	public void V4_SoldierPatrolsStopsToShootAndDies()
	{
		// With the player far away, after 2 s the soldier patrols left at speed 1 with State 0 and
		// has fired nothing.
		ImprovedPatrol soldier = Soldier(50);
		Animator animator = soldier.GetComponent<Animator>();
		Host.Run(2);
		Assert.Equal(-1, soldier.rigidbody2D.velocity.x);
		Assert.Equal(0, animator.GetInteger("State"));
		Assert.Empty(Shots());

		// Moves the player 3 to the soldier's left at the same height. One step later the soldier
		// stands still, has fired a single shot at (-5, 0) toward the player, plays its sound and
		// shows State 1.
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(X(soldier) - 3, 0, 0);
		Host.Step();
		Assert.Equal(Vector2.zero, soldier.rigidbody2D.velocity);
		Assert.Equal(new Vector2(-5, 0), Velocity(Shots().Single()));
		Assert.True(soldier.shootSound.isPlaying);
		Assert.Equal(1, animator.GetInteger("State"));

		var die = soldier.GetComponentInChildren<EnemyDieScript>();
		// A touch from the left kills it like a stomp. Death shows State 2, both colliders off and
		// gravityScale 20, and the object is gone a second later.
		Touch(die, RC_Direction.LEFT);
		Host.Step();
		Assert.Equal(2, animator.GetInteger("State"));
		Assert.False(die.collider2D.enabled || soldier.collider2D.enabled);
		Assert.Equal(20, soldier.rigidbody2D.gravityScale);
		Host.Run(1);
		Assert.False(soldier.gameObject);
	}

	/// <summary>
	/// Cases: a player 3 ahead at the same height draws a shot at +5. At 4.5 ahead the player is
	/// too far across, and at 2 ahead but 4 up too far up; in both of these the soldier keeps
	/// patrolling.
	/// </summary>
	[Theory]
	[InlineData(3, 0, 5)]
	[InlineData(4.5f, 0, 0)]
	[InlineData(2, 4, 0)]
	public void SoldierShootsTowardPlayerOnlyWithinDistances(float playerX, float playerY, float shotSpeed)
	{
		ImprovedPatrol soldier = Soldier(playerX, playerY);
		Assert.Equal(shotSpeed == 0, soldier.isPatroling);
		// SingleOrDefault gives 0 when there are no shots, so shotSpeed 0 also means nothing was
		// fired. It throws if more than one shot appeared.
		Assert.Equal(shotSpeed, Shots().Select(s => Velocity(s).x).SingleOrDefault());
	}

	static Patrol Simple(float playerX)
	{
		Patrol patrol = null;
		Scene(() =>
		{
			Obj("Player", playerX);
			GameObject o = Obj("enemy");
			o.AddComponent<Rigidbody2D>();
			o.AddComponent<BoxCollider2D>();
			// maxX and minX are both 1. dieSound on the root is the sound V5 expects once
			// patrolling stops.
			patrol = o.AddComponent<Patrol>();
			(patrol.maxX, patrol.minX, patrol.dieSound) = (1, 1, o.AddComponent<AudioSource>());
			o.AddComponent<TargetRightOrLeft>();
			o.AddComponent<Shoot>().shotPrefab = ShotPrefab();
			o.AddComponent<UpAndOut>();
			GameObject head = Obj("head", 0, 0, o);
			head.AddComponent<BoxCollider2D>();
			// EnemyDieBox passes the death to UpAndOut through simpleEnemyDieScript, and
			// StompKillsAndBouncesExceptFromUp reads that script's isDead.
			var box = head.AddComponent<EnemyDieBox>();
			(box.dieSound, box.simpleEnemyDieScript, box.bounceAmount) = (head.AddComponent<AudioSource>(), o.GetComponent<UpAndOut>(), 10);
		});
		Host.Step();
		return patrol;
	}

	[Fact]
	public void V5_SimpleEnemyPatrolsShootsOnceStoppedAndDies()
	{
		// With the player at x -5, after 1.5 s the enemy is moving left inside 0..1. Five more
		// seconds of patrol produce no shot.
		Patrol patrol = Simple(-5);
		Host.Run(1.5f);
		Assert.True(patrol.movingLeft);
		Assert.InRange(X(patrol), 0, 1);
		Host.Run(5);
		Assert.Empty(Shots());

		// Clearing the flag by hand stops the patrol. Within 2.1 s the enemy plays dieSound and
		// fires toward the player on the left, each shot at (-5, 0).
		patrol.isPatroling = false;
		Host.Run(2.1f);
		Assert.True(patrol.dieSound.isPlaying);
		Assert.NotEmpty(Shots());
		Assert.All(Shots(), s => Assert.Equal(new Vector2(-5, 0), Velocity(s)));

		var box = patrol.GetComponentInChildren<EnemyDieBox>();
		// The stomped character bounces up at 3. A tenth of a second later gravityScale is 3 and
		// every box collider in the enemy is off; a second after that the enemy is gone.
		Assert.Equal(3, Touch(box, RC_Direction.DOWN).Velocity.y);
		Assert.True(box.dieSound.isPlaying);
		Host.Run(0.1f);
		Assert.Equal(3, patrol.rigidbody2D.gravityScale);
		Assert.All(patrol.GetComponentsInChildren<BoxCollider2D>(), c => Assert.False(c.enabled));
		Host.Run(1);
		Assert.False(patrol.gameObject);
	}

	[Theory]
	[InlineData(RC_Direction.DOWN)]
	[InlineData(RC_Direction.LEFT)]
	[InlineData(RC_Direction.RIGHT)]
	[InlineData(RC_Direction.UP)]
	public void StompKillsAndBouncesExceptFromUp(RC_Direction side)
	{
		// Any side but UP kills. The bounce is 25 for both Choro kinds (their bounceAmount), 5 for
		// the soldier and 3 for the simple enemy. UP gives 0 and no death.
		bool kills = side != RC_Direction.UP;
		// Each fixture replaces the scene, so the four enemies are tried one after another, and
		// Touch creates its character in each fresh scene.
		var choro = Choro(50).GetComponent<ChoroDie>();
		Assert.Equal(kills ? 25 : 0, Touch(choro, side).Velocity.y);
		Assert.Equal(kills, choro.isDead);
		var easy = Easy(0).GetComponentInChildren<EasyChoroDie>();
		Assert.Equal(kills ? 25 : 0, Touch(easy, side).Velocity.y);
		Assert.Equal(kills, easy.isDead);
		var soldier = Soldier(50);
		Assert.Equal(kills ? 5 : 0, Touch(soldier.GetComponentInChildren<EnemyDieScript>(), side).Velocity.y);
		Assert.Equal(kills, soldier.getDead());
		var simple = Simple(50);
		Assert.Equal(kills ? 3 : 0, Touch(simple.GetComponentInChildren<EnemyDieBox>(), side).Velocity.y);
		Assert.Equal(kills, simple.GetComponent<UpAndOut>().isDead);
	}

	[Fact]
	public void V6_SnipersShootAtTargetInRangeOrAtFixedAngle()
	{
		SniperShoot sniper = null;
		SniperShootFixedAngle fixedSniper = null;
		Scene(() =>
		{
			// The target is 3 right and 4 up from the sniper at the origin, so the expected shot
			// velocity (3, 4) equals that offset.
			Transform target = Obj("Player", 3, 4).transform;
			GameObject o = Obj("sniper");
			sniper = o.AddComponent<SniperShoot>();
			(sniper.target, sniper.shotPrefab) = (target, ShotPrefab());
			o.AddComponent<CanSniperShoot>().target = target;
			// The fixed sniper sits at x 10, may shoot from the start and fires down along
			// directionY -1. Its prefab name, fixedShot, keeps its clones out of Shots().
			fixedSniper = Obj("fixed", 10).AddComponent<SniperShootFixedAngle>();
			(fixedSniper.shotPrefab, fixedSniper.sniperShootSound, fixedSniper.canShoot, fixedSniper.directionY) = (ShotPrefab("fixedShot"), fixedSniper.gameObject.AddComponent<AudioSource>(), true, -1);
		});
		// By 1.1 s the sniper has fired one shot. By 2.1 s the fixed sniper has fired (0, -5) with
		// its sound playing, and by 3.1 s the sniper has two shots.
		Host.Run(1.1f);
		Assert.Equal(new Vector2(3, 4), Velocity(Shots().Single()));
		Host.Run(1);
		Assert.Equal(new Vector2(0, -5), Velocity(Shots("fixedShot").Single()));
		Assert.True(fixedSniper.sniperShootSound.isPlaying);
		Host.Run(1);
		Assert.Equal(2, Shots().Length);

		// At x 20 the player is far out, and at x 0.2 too close. In both cases two more seconds
		// pass with canShoot false and no new shot.
		foreach (float x in new[] { 20f, 0.2f })
		{
			GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(x, 4, 0);
			Host.Run(2);
			Assert.False(sniper.canShoot);
			Assert.Equal(2, Shots().Length);
		}
	}

	/// <summary>
	/// Unlike the other fixtures this returns without a step, so each test's time starts at load.
	/// The turret at x faces directionX -1, detects 8 across and 3 up, holds fire within 1 and uses
	/// shooting rate 0.5.
	/// </summary>
	static TurretShoot Turret(float playerX, bool afterPass = false, float cameraX = 0, float x = 0)
	{
		TurretShoot turret = null;
		Scene(() =>
		{
			Cam(cameraX);
			Obj("Player", playerX);
			GameObject o = Obj("turret", x);
			o.AddComponent<SpriteRenderer>();
			turret = o.AddComponent<TurretShoot>();
			(turret.shotPrefab, turret.turretShootSound, turret.deactivateAfterPass) = (ShotPrefab(), o.AddComponent<AudioSource>(), afterPass);
			(turret.distanceXForDetection, turret.distanceYForDetection, turret.distanceToPreventShooting, turret.directionX, turret.shootingRate) = (8, 3, 1, -1, 0.5f);
		});
		return turret;
	}

	[Fact]
	public void V7_TurretShootsInItsOnPhaseWhilePlayerInRange()
	{
		// With the player 5 to the left, nothing is fired in the first 1.9 s. By 4 s there are 3
		// to 5 shots at (-5, 0), then none in the next 1.9 s, so firing alternates between on and
		// off spans.
		TurretShoot turret = Turret(-5);
		Host.Run(1.9f);
		Assert.Empty(Shots());
		Host.Run(2.1f);
		int shots = Shots().Length;
		Assert.InRange(shots, 3, 5);
		Assert.Equal(new Vector2(-5, 0), Velocity(Shots()[0]));
		Assert.True(turret.turretShootSound.isPlaying);
		Host.Run(1.9f);
		Assert.Equal(shots, Shots().Length);
	}

	/// <summary>
	/// Cases: -0.5 is inside the no-shoot distance 1. +5 with deactivateAfterPass is past a turret
	/// facing -1. +5 without it fires once in 2.1 s. -12 is beyond detection 8. cameraX is 0 in
	/// every case.
	/// </summary>
	[Theory]
	[InlineData(-0.5f, false, 0, 0)]
	[InlineData(5, true, 0, 0)]
	[InlineData(5, false, 0, 1)]
	[InlineData(-12, false, 0, 0)]
	public void TurretTooCloseOutOfRangeOrPassedHoldsFire(float playerX, bool afterPass, float cameraX, int shots)
	{
		Turret(playerX, afterPass, cameraX);
		Host.Run(2.1f);
		Assert.Equal(shots, Shots().Length);
	}

	[Fact]
	public void TurretSoundsOnlyWhenVisible()
	{
		// A camera at x 100 cannot see the turret at 0. The turret still fires once in 2.1 s, but
		// stays silent.
		TurretShoot turret = Turret(-5, cameraX: 100);
		Host.Run(2.1f);
		Assert.Single(Shots());
		Assert.False(turret.turretShootSound.isPlaying);
	}

	[Fact]
	public void V8_GatlingShootsNearPlayerAndTankToItsSide()
	{
		GatlingShoot gatling = null;
		TankShoot right = null, left = null;
		Scene(() =>
		{
			// The player is 3 right at the gatling's height, within detection of 5 across and 3
			// up.
			Obj("Player", 3);
			gatling = Obj("gatling").AddComponent<GatlingShoot>();
			(gatling.shotPrefab, gatling.distanceXForDetection, gatling.distanceYForDetection) = (ShotPrefab(), 5, 3);
			(gatling.lowerXVelocity, gatling.maxXVelocity, gatling.lowerYVelocity, gatling.maxYVelocity) = (2, 4, 1, 3);
			// One tank per side, told apart by prefab name. The tuple keeps whichever of right and
			// left is already set.
			foreach (bool toRight in new[] { true, false })
			{
				TankShoot tank = Obj("tank").AddComponent<TankShoot>();
				(tank.shotPrefab, tank.tankShootSound, tank.shootRight, tank.shootLeft) = (ShotPrefab(toRight ? "right" : "left"), tank.gameObject.AddComponent<AudioSource>(), toRight, !toRight);
				(right, left) = toRight ? (tank, left) : (right, tank);
			}
		});
		// HostTest's Random.seed 1 makes the drawn velocity repeatable. It falls within the x
		// range 2..4 and the y range 1..3.
		Host.Step();
		Vector2 v = Velocity(Shots().Single());
		Assert.InRange(v.x, 2, 4);
		Assert.InRange(v.y, 1, 3);
		// At x 10 the player is 10 away, beyond 5, so 2.1 s pass without a second gatling shot.
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(10, 0, 0);
		Host.Run(2.1f);
		Assert.Single(Shots());

		// The tank shots mirror each other in x: positive for shootRight, negative for shootLeft.
		Assert.InRange(Velocity(Shots("right").Single()).x, 3, 7);
		Assert.InRange(Velocity(Shots("left").Single()).x, -7, -3);
		Assert.InRange(Velocity(Shots("left").Single()).y, 1, 7);
		Assert.True(right.tankShootSound.isPlaying && left.tankShootSound.isPlaying);
	}

	/// <summary>Distances are measured between positions, not between their sizes, so a player
	/// far away on the other side of x = 0 is out of range.</summary>
	[Fact]
	public void FarPlayerAcrossZeroIsNotDetected()
	{
		// The gaps here: soldier at 6 and player at -6 are 12 apart, turret at 6 and player at -3
		// are 9 apart (over its 8), and the gatling is 12 away (over its 5).
		Assert.True(Soldier(-6, x: 6).isPatroling);
		Assert.Empty(Shots());
		Turret(-3, x: 6);
		Host.Run(2.1f);
		Assert.Empty(Shots());
		Scene(() =>
		{
			Obj("Player", -6);
			GatlingShoot gatling = Obj("gatling", 6).AddComponent<GatlingShoot>();
			(gatling.shotPrefab, gatling.distanceXForDetection, gatling.distanceYForDetection) = (ShotPrefab(), 5, 3);
		});
		Host.Step();
		Assert.Empty(Shots());
	}

	[Fact]
	public void V9_ColectiveShootsAndHidesWhenTapped()
	{
		ColectiveShoot colective = null;
		Scene(() =>
		{
			Obj("Player");
			GameObject o = Obj("colective");
			o.AddComponent<BoxCollider2D>();
			Obj("sprite", parent: o).AddComponent<SpriteRenderer>();
			colective = o.AddComponent<ColectiveShoot>();
			(colective.shotPrefab, colective.directionX, colective.directionY) = (ShotPrefab(), 3, 4);
			var kill = o.AddComponent<KillColectiveOnTouch>();
			(kill.minTimeToSpawn, kill.maxTimeToSpawn) = (1, 1);
		});
		// After 1.1 s the shot's (3, 4) matches directionX and directionY.
		Host.Run(1.1f);
		Assert.Equal(new Vector2(3, 4), Velocity(Shots().Single()));
		// A tap hides the shooter for exactly one second, since minimum and maximum spawn time are
		// both 1. It is hidden at 0.9 s, back at 1.1 s, and fires again afterwards, for two shots
		// in total.
		colective.gameObject.SendMessage("OnTouchBegan");
		Host.Run(0.9f);
		Assert.False(colective.enabled || colective.collider2D.enabled || colective.GetComponentInChildren<SpriteRenderer>().enabled);
		Host.Run(0.2f);
		Assert.True(colective.enabled && colective.collider2D.enabled && colective.GetComponentInChildren<SpriteRenderer>().enabled);
		Host.Run(2);
		Assert.Equal(2, Shots().Length);
	}

	static HelicoptershootManager Helicopter(float playerX, float x, bool follow)
	{
		HelicoptershootManager manager = null;
		Scene(() =>
		{
			Obj("Player", playerX);
			// The helicopter flies at height 6. HelicopterMovement is added only when follow is
			// set, so the theory's helicopter stays put.
			GameObject heli = Obj("helicopter", x, 6);
			if (follow)
				heli.AddComponent<HelicopterMovement>();
			// The bomb prefab carries its own radius range, a collider, and a child with the
			// sprite and particles that the explosion switches.
			GameObject bomb = Host.Prefab(new GameObject("bomb"));
			bomb.AddComponent<Rigidbody2D>();
			var bombScript = bomb.AddComponent<HelicopterBomb>();
			(bombScript.initialRadius, bombScript.finalRadius) = (0.5f, 2);
			bomb.AddComponent<CircleCollider2D>();
			GameObject look = Obj("look", parent: bomb);
			look.AddComponent<SpriteRenderer>();
			look.AddComponent<ParticleSystem>();
			var bombs = heli.AddComponent<HelicopterShoot>();
			(bombs.bombPrefab, bombs.directionY, bombs.bombSpeed) = (bomb.transform, -1, 3);
			var missiles = heli.AddComponent<HelicopterShootFront>();
			(missiles.bombPrefab, missiles.directionX) = (ShotPrefab("missile"), 1);
			manager = heli.AddComponent<HelicoptershootManager>();
			// Missiles are picked when the player is ahead on the positive side by more than this
			// distance.
			manager.positiveDistanceToChangeToMisile = 3;
		});
		Host.Step();
		return manager;
	}

	[Fact]
	public void V10_HelicopterFollowsPlayerAndBombsDestroyASoldier()
	{
		// The helicopter starts 4 away from the player. After 2 s it is at the player's x (within
		// 0.1) and still at height 6. Bombs fall at (0, -3), which is bombSpeed 3 along directionY
		// -1, and one missile has also been fired.
		HelicoptershootManager heli = Helicopter(5, 1, follow: true);
		Host.Run(2);
		Assert.InRange(X(heli), 4.9f, 5.1f);
		Assert.Equal(6, heli.transform.position.y);
		GameObject bomb = Shots("bomb").Last();
		Assert.Equal(new Vector2(0, -3), Velocity(bomb));
		Assert.Single(Shots("missile"));

		GameObject soldier = Obj("GNB");
		// A bomb hitting an object tagged GNB destroys it on the next step and explodes. Its
		// particles play, its sprite hides and its collider radius grows past the initial 0.5
		// toward 2; the bomb itself is gone a second later.
		Hit(bomb.GetComponent<HelicopterBomb>(), soldier);
		Host.Step();
		Assert.False(soldier);
		Assert.True(bomb.GetComponentInChildren<ParticleSystem>().isPlaying);
		Assert.False(bomb.GetComponentInChildren<SpriteRenderer>().enabled);
		Assert.InRange(bomb.GetComponent<CircleCollider2D>().radius, 0.51f, 2);
		Host.Run(1);
		Assert.False(bomb);
	}

	[Theory]
	[InlineData(5, 1, true)]
	[InlineData(3.5f, 1, false)]
	[InlineData(-3, -1, false)]
	public void HelicopterPicksMissileOnlyFarAheadOnThePositiveSide(float playerX, float x, bool missile)
	{
		HelicoptershootManager heli = Helicopter(playerX, x, follow: false);
		Assert.Equal(missile, heli.GetComponent<HelicopterShootFront>().enabled);
		Assert.Equal(!missile, heli.GetComponent<HelicopterShoot>().enabled);
		// One step after the player moves to -5, canShootMisile still matches the choice made at
		// load.
		GameObject.FindGameObjectWithTag("Player").transform.position = new Vector3(-5, 0, 0);
		Host.Step();
		Assert.Equal(missile, heli.canShootMisile);
	}

	[Fact]
	public void V11_BulletsDamageAndAreRemoved()
	{
		// These objects go into the scene HostTest cleared, without Scene. A bullet hitting a
		// Player's HitBox2D leaves its health at 90, and the bullet is removed within 0.3 s.
		BulletScript bullet = Obj("bullet").AddComponent<BulletScript>();
		HitBox2D target = Obj("Player").AddComponent<HitBox2D>();
		Hit(bullet, target.gameObject);
		Assert.Equal(90, target.health);
		Host.Run(0.3f);
		Assert.False(bullet);

		DestroyBullet near = null, far = null;
		Scene(() =>
		{
			(near, far) = (Obj("near").AddComponent<DestroyBullet>(), Obj("far", 0, 5).AddComponent<DestroyBullet>());
			// These are 3D BoxColliders. The wall 0.55 left of the near bullet removes that bullet
			// after one step, while the far bullet at y 5, with its wall 5 away, survives.
			Obj("wall", -0.55f).AddComponent<BoxCollider>();
			Obj("farWall", -5, 5).AddComponent<BoxCollider>();
		});
		Host.Step();
		Assert.False(near);
		Assert.True(far);

		Destroy zone = Obj("out").AddComponent<Destroy>();
		// The Destroy zone removes whatever enters it, here the surviving far bullet.
		Enter(zone, far.gameObject);
		Host.Step();
		Assert.False(far);

		DestroyObjectOnPass pass = Obj("pass").AddComponent<DestroyObjectOnPass>();
		// Obj tags each object by its name. The crate is removed, while the objects tagged Player
		// and Floor are kept.
		GameObject crate = Obj("crate"), player = Obj("Player"), floor = Obj("Floor");
		foreach (GameObject o in new[] { crate, player, floor })
			Hit(pass, o);
		Host.Step();
		Assert.False(crate);
		Assert.True(player && floor);
	}

	[Fact]
	public void V12_SawsPauseAtEachEndAndSoundWhileVisible()
	{
		RoundSawBackAndForth across = null;
		RoundSawUpAndDown upDown = null;
		Scene(() =>
		{
			Camera cam = Cam();
			// Bounds -1..1, speed 2 and a 0.5 s pause. The vertical saw uses speed -2, so it
			// starts downward.
			across = Obj("saw").AddComponent<RoundSawBackAndForth>();
			(across.leftBound, across.rightBound, across.speed, across.delayTime) = (-1, 1, 2, 0.5f);
			upDown = Obj("saw2").AddComponent<RoundSawUpAndDown>();
			(upDown.minHeight, upDown.maxHeight, upDown.speed, upDown.delayTime) = (-1, 1, -2, 0.5f);
			foreach (MonoBehaviour saw in new MonoBehaviour[] { across, upDown })
			{
				saw.gameObject.AddComponent<Rigidbody2D>();
				saw.gameObject.AddComponent<SpriteRenderer>();
				saw.gameObject.AddComponent<AudioSource>();
				saw.gameObject.AddComponent<RoundSawSoundManager>();
			}
		});
		// Both saws start at 0 and reach an end after 0.5 s at speed 2. At 0.6 s and 0.9 s they
		// are still paused there, and by 1.2 s they are heading back with the opposite velocity.
		Host.Run(0.6f);
		Assert.Equal((1f, -1f), (X(across), upDown.transform.position.y));
		Host.Run(0.3f);
		Assert.Equal((1f, -1f), (X(across), upDown.transform.position.y));
		Host.Run(0.3f);
		Assert.InRange(X(across), -1, 0.9f);
		Assert.InRange(upDown.transform.position.y, -0.9f, 1);
		Assert.Equal((-2f, 2f), (across.rigidbody2D.velocity.x, upDown.rigidbody2D.velocity.y));
		// At 2.4 s in total the horizontal saw is at its left end. It leaves 1 at 1.0 s, covers 2
		// units at speed 2 in 1 s, then pauses.
		Host.Run(1.2f);
		Assert.Equal(-1, X(across));

		// The sound plays while the camera sees the saw and stops one step after the camera moves
		// to x 100.
		AudioSource sound = across.GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		Camera.main.transform.position = new Vector3(100, 0, -10);
		Host.Step();
		Assert.False(sound.isPlaying);
	}

	/// <summary>A pause longer than the way across: each end still gets its full pause.</summary>
	[Fact]
	public void SawsPauseTheFullDelayAtEveryEnd()
	{
		RoundSawBackAndForth across = null;
		RoundSawUpAndDown upDown = null;
		Scene(() =>
		{
			across = Obj("saw").AddComponent<RoundSawBackAndForth>();
			(across.leftBound, across.rightBound, across.speed, across.delayTime) = (-1, 1, 2, 1.5f);
			upDown = Obj("saw2").AddComponent<RoundSawUpAndDown>();
			(upDown.minHeight, upDown.maxHeight, upDown.speed, upDown.delayTime) = (-1, 1, 2, 1.5f);
			across.gameObject.AddComponent<Rigidbody2D>();
			upDown.gameObject.AddComponent<Rigidbody2D>();
		});
		// Trace with delay 1.5: end 1 is reached at 0.5 s and held until 2.0 s; end -1 is reached
		// at 3.0 s and held until 4.5 s. So both saws sit at -1 at 3.2 s and 4.4 s, and have left
		// it by 4.7 s.
		Host.Run(3.2f);
		Assert.Equal((-1f, -1f), (X(across), upDown.transform.position.y));
		Host.Run(1.2f);
		Assert.Equal((-1f, -1f), (X(across), upDown.transform.position.y));
		Host.Run(0.3f);
		Assert.True(X(across) > -1 && upDown.transform.position.y > -1);
	}

	[Fact]
	public void V13_TiresSpawnEveryIntervalAndEndAtTireEnd()
	{
		Scene(() =>
		{
			Cam();
			GameObject tire = Host.Prefab(new GameObject("tire"));
			tire.AddComponent<Rigidbody2D>();
			tire.AddComponent<SpriteRenderer>();
			tire.AddComponent<AudioSource>();
			tire.AddComponent<Tire>();
			tire.AddComponent<TireSoundManager>();
			var spawner = Obj("spawner").AddComponent<TireSpawner>();
			(spawner.tirePrefab, spawner.timeToSpawn) = (tire.transform, 1);
		});
		// With a spawn interval of 1, there is one tire after 1.1 s and two after 2.1 s.
		Host.Run(1.1f);
		GameObject first = Shots("tire").Single();
		Host.Run(1);
		Assert.Equal(2, Shots("tire").Length);

		// A collision with ground plays the tire's own sound. TireEnd removes a tire both as a
		// trigger and as a collision.
		Hit(first.GetComponent<Tire>(), Obj("ground"));
		Assert.True(first.GetComponent<AudioSource>().isPlaying);
		Enter(first.GetComponent<Tire>(), Obj("TireEnd"));
		Hit(Shots("tire")[1].GetComponent<Tire>(), Obj("TireEnd"));
		Host.Step();
		Assert.Empty(Shots("tire"));
	}

	[Fact]
	public void TireSoundsOnHitBoxOwnSoundOnlyWhileVisible()
	{
		// Built outside Scene, with the camera at x 0 seeing the tire at the origin.
		GameObject tire = new GameObject("tire"), player = Obj("Player");
		Cam();
		tire.AddComponent<SpriteRenderer>();
		AudioSource bounce = tire.AddComponent<AudioSource>();
		var sounds = tire.AddComponent<TireSoundManager>();
		player.AddComponent<HitBox2D>();
		AudioSource hurt = player.AddComponent<AudioSource>();
		// A hit on a HitBox2D plays the player's AudioSource instead of the tire's. After the tire
		// moves to x 50, out of view, a ground hit plays nothing either.
		Hit(sounds, player);
		Assert.True(hurt.isPlaying);
		Assert.False(bounce.isPlaying);
		tire.transform.position = new Vector3(50, 0, 0);
		Hit(sounds, Obj("ground"));
		Assert.False(bounce.isPlaying);
	}

	[Fact]
	public void V14_FlameThrowerTogglesParticlesAndKillBox()
	{
		FlameThrowerActivator flame = null;
		Scene(() =>
		{
			flame = Obj("flame").AddComponent<FlameThrowerActivator>();
			(flame.flameThrower, flame.killingCollider, flame.timeToActivateFlameThrower) = (flame.gameObject.AddComponent<ParticleSystem>(), flame.gameObject.AddComponent<BoxCollider2D>(), 1);
		});
		// The killing collider has zero size while the flame is off. After 1.1 s the flame plays
		// and the collider takes the size (0.2, 3.39); one more second turns both off again.
		Host.Step();
		Assert.Equal(Vector2.zero, flame.killingCollider.size);
		Host.Run(1.1f);
		Assert.True(flame.flameThrower.isPlaying);
		Assert.Equal(new Vector2(0.2f, 3.39f), flame.killingCollider.size);
		Host.Run(1);
		Assert.False(flame.flameThrower.isPlaying);
		Assert.Equal(Vector2.zero, flame.killingCollider.size);
	}

	[Fact]
	public void V15_SwitchTurnsEmitterAndPlatformsOnAndOff()
	{
		ActivateEmitter button = null;
		SwitchCirclePlatform circle = null;
		SwitchBackAndFortPlatform across = null;
		SwitchUpAndDownPlatform upDown = null;
		RotatePlatformFixedAngle turn = null;
		BoxCollider2D bridge = null;
		Scene(() =>
		{
			var emitter = Obj("emitter").AddComponent<Emitter>();
			(emitter.prefab, emitter.emisionRate, emitter.velocityOfTheEmittedPrefab) = (ShotPrefab(), 1, new Vector3(0, -2, 0));
			// The switch starts inactive, so nothing moves or emits during the first 1.5 s.
			button = Obj("switch").AddComponent<ActivateEmitter>();
			(button.targetEmitter, button.emitterActive) = (emitter, false);
			circle = Obj("circle").AddComponent<SwitchCirclePlatform>();
			across = Obj("across").AddComponent<SwitchBackAndFortPlatform>();
			(across.leftBound, across.rightBound) = (-1, 1);
			upDown = Obj("upDown").AddComponent<SwitchUpAndDownPlatform>();
			(upDown.minHeight, upDown.maxHeight) = (-1, 1);
			turn = Obj("turn").AddComponent<RotatePlatformFixedAngle>();
			turn.angle = 45;
			bridge = Obj("bridge").AddComponent<BoxCollider2D>();
			bridge.enabled = false;
			(button.switchableTargetCirclePlatform, button.switchableTargetBackAndFort, button.switchableTargetUpAndDown) = (new[] { circle }, new[] { across }, new[] { upDown });
			(button.switchableRotatePlatform, button.switchableTargetBoxCollider2D) = (new[] { turn }, new[] { bridge });
		});
		MonoBehaviour[] platforms = { circle, across, upDown, turn };
		Host.Run(1.5f);
		Assert.Empty(Shots());
		Assert.All(platforms, p => Assert.Equal((Vector3.zero, Quaternion.identity), (p.transform.position, p.transform.rotation)));

		// A touch from the right turns everything on. Within 0.8 s one drop falls at (0, -2), the
		// bridge collider is enabled, the platforms have moved off the origin and the rotating one
		// stands at 45 degrees about z.
		Touch(button, RC_Direction.RIGHT);
		Host.Run(0.8f);
		Assert.Equal(new Vector2(0, -2), Velocity(Shots().Single()));
		Assert.True(bridge.enabled);
		Assert.InRange(circle.transform.position.y, 0.5f, 1);
		Assert.InRange(X(across), 0.75f, 0.85f);
		Assert.InRange(upDown.transform.position.y, 0.75f, 0.85f);
		Assert.Equal(Quaternion.Euler(0, 0, 45), turn.transform.rotation);

		// A touch from the left turns everything off. Positions stay frozen, no second drop
		// appears and the bridge is disabled.
		Touch(button, RC_Direction.LEFT);
		var frozen = platforms.Select(p => p.transform.position).ToArray();
		Host.Run(1.5f);
		Assert.Single(Shots());
		Assert.False(bridge.enabled);
		Assert.Equal(frozen, platforms.Select(p => p.transform.position));

		// A touch from above also leaves emission off, even after allowEmision was forced on.
		button.targetEmitter.allowEmision = true;
		Touch(button, RC_Direction.UP);
		Assert.False(button.targetEmitter.allowEmision);
	}

	[Fact]
	public void V16_SceneryScripts()
	{
		BusMovement bus = Obj("bus", 1).AddComponent<BusMovement>();
		bus.speed = 3;
		SimpleParallax background = Obj("background").AddComponent<SimpleParallax>();
		Cam(12);
		// The bus starts at 1 and moves at speed 3, so it is at 4 after one second. With the
		// camera at x 12, the background ends at (9.4, 0, 10).
		Host.Run(1);
		Assert.InRange(X(bus), 3.99f, 4.01f);
		Assert.Equal(new Vector3(9.4f, 0, 10), background.transform.position);

		TutorialTrigger tutorial = Obj("tutorial").AddComponent<TutorialTrigger>();
		tutorial.spriteToShow = tutorial.gameObject.AddComponent<SpriteRenderer>();
		tutorial.spriteToShow.enabled = false;
		// Only a Player with a HitBox2D shows the tutorial sprite; a rock does not.
		Enter(tutorial, Obj("rock"));
		Assert.False(tutorial.spriteToShow.enabled);
		GameObject player = Obj("Player");
		player.AddComponent<HitBox2D>();
		Enter(tutorial, player);
		Assert.True(tutorial.spriteToShow.enabled);

		var character = player.AddComponent<RaycastCharacterController2D>();
		GameObject feet = Obj("feet", parent: player), water = Obj("water");
		water.AddComponent<SwimTrigger>();
		// The feet are a child of the player that carries the controller. Entering the water sets
		// IsSwimming, and leaving clears it.
		Enter(water.GetComponent<SwimTrigger>(), feet);
		Assert.True(character.IsSwimming);
		water.SendMessage("OnTriggerExit2D", feet.GetComponent<Collider2D>());
		Assert.False(character.IsSwimming);

		TouchControllerButton jump = Obj("jump").AddComponent<TouchControllerButton>();
		jump.held = jump.gameObject.AddComponent<SpriteRenderer>();
		// Held shows the held sprite and Released hides it.
		jump.Held();
		Assert.True(jump.held.enabled);
		jump.Released();
		Assert.False(jump.held.enabled);

		Obj("fps").AddComponent<FPS>();
		// Console output is captured for one step and then restored. The expected 50 equals 1 /
		// 0.02, the fixedDeltaTime every test starts with.
		var output = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(output);
		Host.Step();
		Console.SetOut(console);
		Assert.Equal("50", output.ToString().Trim());
	}
}
