/*
 * Tests two boss levels by building their scenes in code and stepping the host's frame loop. One
 * is the Iris level, whose manager runs timed waves of choro enemies cloned from prefabs; the
 * other is the Tsj level, whose manager drops cages onto a floor. Small factories build the
 * prefabs and wire them into the managers, some fields by reflection, and StompAll kills every
 * live enemy with a stomp from above. Tsj() sets the shared fields tsj, cages and floor, and
 * Frame() reads them, so Tsj() must run first.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class BossTests : HostTest
{
	/// <summary>
	/// Host.Prefab keeps the object out of the scene for Instantiate to copy, and children parented
	/// to it stay out with it. Every clone gets the Rigidbody2D and Animator, which the tests read.
	/// </summary>
	static GameObject Prefab(string name)
	{
		GameObject o = Host.Prefab(new GameObject(name));
		o.AddComponent<Rigidbody2D>();
		o.AddComponent<Animator>();
		return o;
	}

	/// <summary>
	/// An easy choro walks one way. The "turn" child carries the direction changer and the "head"
	/// child the stomp target. Its die script uses a collider on the root as its kill box, and the
	/// root's animator script watches that die script.
	/// </summary>
	static GameObject EasyJail(string name, bool right)
	{
		GameObject o = Prefab(name);
		var walker = o.AddComponent<EasyChoroJail>();
		(walker.goRight, walker.goLeft) = (right, !right);
		Obj("turn", parent: o).AddComponent<EasyChoroJailChangeDirection>().easyChoroScript = walker;
		GameObject head = Obj("head", parent: o);
		head.AddComponent<BoxCollider2D>();
		var die = head.AddComponent<EasyChoroJailDie>();
		(die.killBox, die.bounceAmount, die.fallSpeed, die.timeToDestroy) = (o.AddComponent<BoxCollider2D>(), 20, 2, 1);
		o.AddComponent<EasyChoroJailAnimator>().easyChoroDieScript = die;
		return o;
	}

	/// <summary>
	/// A choro that patrols between x -5 and 5 at speed 1, with its die script on the root and its
	/// kill box on a child.
	/// </summary>
	static GameObject ChoroJail(string name)
	{
		GameObject o = Prefab(name);
		o.AddComponent<BoxCollider2D>();
		var choro = o.AddComponent<ChoroLvl>();
		(choro.minXPatrol, choro.maxXPatrol, choro.patrolSpeed) = (-5, 5, 1);
		var die = o.AddComponent<ChoroJailDie>();
		(die.killBox, die.bounceAmount, die.fallSpeed, die.timeToDestroy) = (Obj("kill", parent: o).AddComponent<BoxCollider2D>(), 20, 2, 1);
		o.AddComponent<ChoroLvlJailAnimator>();
		return o;
	}

	/// <summary>
	/// Saves the Language first, since the manager picks its banners by it. English shows survive
	/// and round1, Spanish shows sobrevive and ronda1, and French shows neither. All timings are
	/// cut to fractions of a second: a start at 0.5 s, an order of 0.3 s and waves of 1 s.
	/// </summary>
	static IrisBossManager Iris(string language)
	{
		PlayerPrefs.SetString("Language", language);
		IrisBossManager iris = null;
		Scene(() =>
		{
			Obj("Player", 0, 20);
			iris = Obj("Iris").AddComponent<IrisBossManager>();
			Obj("irisSprite", parent: iris.gameObject).AddComponent<Animator>();
			// The root has no Animator, so the first one found depth first is irisSprite's.
			iris.transform.GetComponentsInChildren<Animator>()[0].gameObject.AddComponent<IrisAnimator>();
			GameObject[] left = { EasyJail("leftEasy", true), ChoroJail("leftChoro") }, right = { EasyJail("rightEasy", false), ChoroJail("rightChoro") };
			int i = 0;
			// Matching is case-sensitive, so chorosCount is skipped. One counter is shared by both
			// sides, so leftChoroOnePrefab, leftChoroTwoPrefab, rightChoroOnePrefab and
			// rightChoroTwoPrefab, in that order, would get leftEasy, leftChoro, rightEasy and
			// rightChoro.
			foreach (FieldInfo f in typeof(IrisBossManager).GetFields().Where(f => f.Name.Contains("Choro")))
				f.SetValue(iris, (f.Name.StartsWith("left") ? left : right)[i++ % 2]);
			// Each banner field gets its own disabled renderer, so a test can see which ones the
			// manager turns on.
			foreach (FieldInfo f in typeof(IrisBossManager).GetFields().Where(f => f.FieldType == typeof(SpriteRenderer)))
			{
				var banner = Obj(f.Name).AddComponent<SpriteRenderer>();
				banner.enabled = false;
				f.SetValue(iris, banner);
			}
			(iris.platformPrefab, iris.jailMusic, iris.canSpawn) = (Prefab("platform"), iris.gameObject.AddComponent<AudioSource>(), true);
			(iris.leftSpawnPoint, iris.rightSpawnPoint, iris.platformSpawnPoint) = (Obj("left", -8).transform, Obj("right", 8).transform, Obj("spot", 0, 3).transform);
			(iris.startTime, iris.timeBetweenSpawns, iris.timeBetweenSpawns2, iris.timeBetweenSpawns3, iris.timeBetweenSpawns4, iris.timeBetweenSpawns5) = (0.5f, 0.4f, 0.4f, 0.4f, 0.4f, 0.4f);
			(iris.firstWaveTime, iris.secondWaveTime, iris.thirdWaveTime, iris.fourthWaveTime, iris.fifthWaveTime) = (1, 1, 1, 1, 1);
			(iris.timeAfterFirstWaveEnded, iris.timeAfterSecondWaveEnded, iris.timeAfterThirdWaveEnded, iris.timeAfterFourthWaveEnded, iris.timeAfterFifthWaveEnded) = (0.5f, 0.5f, 0.5f, 0.5f, 0.5f);
			(iris.irisTimeOrderingOne, iris.irisTimeOrderingTwo, iris.irisTimeOrderingThree, iris.irisTimeOrderingFour, iris.irisTimeOrderingFive) = (0.3f, 0.3f, 0.3f, 0.3f, 0.3f);
		});
		return iris;
	}

	/// <summary>
	/// Copies are told apart by the "(Clone)" name suffix; an empty prefix matches every clone.
	/// </summary>
	static GameObject[] Clones(string name = "") => Host.scene.Where(g => g.name.StartsWith(name) && g.name.EndsWith("(Clone)")).ToArray();

	/// <summary>The character stomps every spawned choro that still lives.</summary>
	static void StompAll()
	{
		var hero = Obj("Player").AddComponent<RaycastCharacterController2D>();
		// The die scripts are copied first, so the loop never walks the scene while the stomps may
		// change it. Dead choros are skipped, and the downward collider makes each call a stomp
		// from above.
		foreach (Platform2D die in Host.scene.SelectMany(g => g.components).OfType<Platform2D>().ToArray())
			if (!(die is EasyChoroJailDie easy && easy.isDead) && !(die is ChoroJailDie choro && choro.isDead))
				die.DoAction(new RaycastCollider2D { direction = RC_Direction.DOWN }, hero);
	}

	[Fact]
	public void B1_IrisRunsFiveWavesThenSpawnsPlatform()
	{
		IrisBossManager iris = Iris("English");
		Animator animator = iris.GetComponentInChildren<Animator>();
		// After one frame the start banner is up. By 0.6 s the 0.5 s start has passed, so round
		// one shows with the music and Iris's order. 0.3 s later the banner hides and the first
		// choros are out.
		Host.Step();
		Assert.True(iris.survive.enabled);
		Assert.False(iris.sobrevive.enabled);
		Host.Run(0.6f);
		Assert.False(iris.survive.enabled);
		Assert.True(iris.round1.enabled && iris.jailMusic.isPlaying);
		Assert.True(animator.GetBool("Order"));
		Host.Run(0.3f);
		Assert.False(iris.round1.enabled);
		Assert.True(animator.GetBool("Idle"));
		Assert.True(iris.chorosCount > 0);
		Assert.Equal(iris.chorosCount, Clones().Length);

		// Stomps everything every 0.5 s until the manager disables itself; 100 rounds cap the run
		// at 50 s.
		for (int i = 0; i < 100 && iris.enabled; i++)
		{
			Host.Run(0.5f);
			StompAll();
		}
		Assert.True(iris.fourthWaveEnded && iris.fifthWaveTime <= 0);
		Assert.False(iris.enabled || iris.round5.enabled);
		Assert.Equal(0, iris.chorosCount);
		Assert.Single(Clones("platform"));
		Assert.NotEmpty(Clones("left"));
		Assert.NotEmpty(Clones("right"));
	}

	[Fact]
	public void WaveWaitsWhileSpawnedChorosLive()
	{
		IrisBossManager iris = Iris("Spanish");
		Host.Run(1.6f);
		Assert.True(iris.sobrevive.enabled == false && iris.ronda1.enabled == false);
		int count = iris.chorosCount;
		Assert.True(count > 0);
		// Three seconds outlast the 1 s wave time, yet the wave does not end while its choros
		// live.
		Host.Run(3);
		Assert.False(iris.firstWaveEnded);
		Assert.Equal(count, iris.chorosCount);

		EasyChoroJail walker = Clones("leftEasy").Concat(Clones("rightEasy")).Select(g => g.GetComponent<EasyChoroJail>()).First();
		Assert.Equal(walker.goRight ? 1 : -1, System.Math.Sign(walker.rigidbody2D.velocity.x));
		StompAll();
		Assert.Equal(0, iris.chorosCount);
		// One frame after the stomp, easy choros set Dead and the others set State 3.
		Host.Step();
		Assert.All(Clones("leftEasy").Concat(Clones("rightEasy")), g => Assert.True(g.GetComponent<Animator>().GetBool("Dead")));
		Assert.All(Clones("leftChoro").Concat(Clones("rightChoro")), g => Assert.Equal(3, g.GetComponent<Animator>().GetInteger("State")));
		// The wave ends only after the 0.5 s pause that follows the last death: not yet at 0.4 s,
		// but done by 0.6 s.
		Host.Run(0.4f);
		Assert.False(iris.firstWaveEnded);
		Host.Run(0.2f);
		Assert.True(iris.firstWaveEnded);
	}

	[Fact]
	public void AnotherLanguageShowsNoBanner()
	{
		IrisBossManager iris = Iris("French");
		Host.Run(1);
		Assert.DoesNotContain(typeof(IrisBossManager).GetFields().Where(f => f.FieldType == typeof(SpriteRenderer)), f => ((SpriteRenderer)f.GetValue(iris)).enabled);
		Assert.False(iris.irisOrder || iris.irisIdle);
	}

	[Fact]
	public void B1_TriggersReleaseChorosAndLockDownIris()
	{
		IrisBossManager iris = Iris("English");
		TriggerToReleaseChoros release = null;
		TriggerToLockDownIris lockDown = null;
		Host.Load(() =>
		{
			release = Obj("release").AddComponent<TriggerToReleaseChoros>();
			(release.irisBossManagerScript, release.jailDoors, release.leftScapeWall, release.rightScapeWall) = (iris, Obj("doors").AddComponent<SpriteRenderer>(), Obj("l").AddComponent<BoxCollider2D>(), Obj("r").AddComponent<BoxCollider2D>());
			(release.releaseChoroSpotOne, release.releaseChoroSpotTwo) = (Obj("one", -2).transform, Obj("two", 2).transform);
			(release.choroPrefabOne, release.choroPrefabTwo, release.choroPrefabThree) = (iris.leftChoroOnePrefab, iris.leftChoroTwoPrefab, iris.leftChoroOnePrefab);
			(release.choroPrefabFour, release.choroPrefabFive, release.choroPrefabSix) = (iris.rightChoroOnePrefab, iris.rightChoroTwoPrefab, iris.rightChoroOnePrefab);
			release.gameObject.AddComponent<BoxCollider2D>();

			lockDown = Obj("lock").AddComponent<TriggerToLockDownIris>();
			lockDown.gameObject.AddComponent<BoxCollider2D>();
			(lockDown.irisBossManagerScript, lockDown.jailDoors, lockDown.buttonGreen, lockDown.buttonRed) = (iris, release.jailDoors, Obj("g").AddComponent<SpriteRenderer>(), Obj("red").AddComponent<SpriteRenderer>());
			(lockDown.colliderToAvoidMissingTheButton, lockDown.exitDoors, lockDown.endLvlParticles, lockDown.goalSignal) = (Obj("c").AddComponent<BoxCollider2D>(), Obj("e").AddComponent<SpriteRenderer>(), Obj("p").AddComponent<ParticleSystem>(), Obj("s").AddComponent<SpriteRenderer>());
			(lockDown.openGoalDoorSound, lockDown.starsSound, lockDown.goal) = (Obj("a").AddComponent<AudioSource>(), Obj("b").AddComponent<AudioSource>(), Obj("goal").AddComponent<BoxCollider2D>());
			lockDown.exitDoors.enabled = lockDown.goal.enabled = lockDown.goalSignal.enabled = false;
		});
		Host.Step();
		// The release trigger spawns six choros, three of them at spot one (x -2). It opens the
		// jail and the escape walls, drops its own collider and has Iris give the order.
		release.gameObject.SendMessage("OnTriggerEnter2D", (Collider2D)null);
		Assert.Equal(6, Clones().Length);
		Assert.Equal(3, Clones().Count(g => g.transform.position.x == -2));
		Assert.False(release.jailDoors.enabled || release.leftScapeWall.enabled || release.rightScapeWall.enabled || release.collider2D.enabled);
		Assert.True(iris.irisOrder);

		// The lock-down trigger kills Iris a frame later and closes the jail. It shows the green
		// button, the exit and the goal, and starts the particles and both sounds.
		lockDown.gameObject.SendMessage("OnTriggerEnter2D", (Collider2D)null);
		Host.Step();
		Assert.True(iris.GetComponentInChildren<Animator>().GetBool("Dead"));
		Assert.True(release.jailDoors.enabled && lockDown.buttonGreen.enabled && lockDown.exitDoors.enabled && lockDown.goal.enabled && lockDown.goalSignal.enabled);
		Assert.False(lockDown.buttonRed.enabled || lockDown.colliderToAvoidMissingTheButton.enabled || lockDown.collider2D.enabled);
		Assert.True(lockDown.endLvlParticles.isPlaying && lockDown.openGoalDoorSound.isPlaying && lockDown.starsSound.isPlaying);
	}

	/// <summary>
	/// For each of the five cages, touching records whether the cage lay on the floor after the
	/// last Frame().
	/// </summary>
	TsjLvlManager tsj;
	TsjJail[] cages;
	GameObject floor;
	bool[] touching = new bool[5];

	/// <summary>
	/// A saved 0 becomes 1, while a saved 2 stays 2. Five cages hang at y 5, at x 0 to 8 in steps
	/// of 2, above a floor at y -5. The level starts after 1 s and runs 2 waves.
	/// </summary>
	void Tsj(int saved = 0)
	{
		PlayerPrefs.SetInt("lvl116", saved);
		Scene(() =>
		{
			Obj("tsjCamera", 0, 0).AddComponent<TsjCamera>();
			floor = Obj("Floor", 0, -5);
			tsj = Obj("tsj").AddComponent<TsjLvlManager>();
			cages = Enumerable.Range(0, 5).Select(i =>
			{
				TsjJail cage = Obj("cage", i * 2, 5).AddComponent<TsjJail>();
				cage.gameObject.AddComponent<Rigidbody2D>();
				(cage.normalSprite, cage.fallSprite, cage.hitFloorAudioSource, cage.raiseJailAudioSource) = (Obj("n").AddComponent<SpriteRenderer>(), Obj("f").AddComponent<SpriteRenderer>(), Obj("h").AddComponent<AudioSource>(), Obj("r").AddComponent<AudioSource>());
				(cage.explosion, cage.explosionSound, cage.timeBeforeFall, cage.timeJailDown, cage.testTimeToReduceTimeToFall, cage.gravityToFall) = (Obj("boom"), Obj("x").AddComponent<AudioSource>(), 1, 0.5f, 0.5f, 3);
				cage.explosion.SetActive(false);
				return cage;
			}).ToArray();
			(tsj.tsjJailScript1, tsj.tsjJailScript2, tsj.tsjJailScript3, tsj.tsjJailScript4, tsj.tsjJailScript5) = (cages[0], cages[1], cages[2], cages[3], cages[4]);
			(tsj.tsjSwitch, tsj.endLvlSignal, tsj.startTime, tsj.numberOfWaves) = (Obj("switch"), Obj("sign").AddComponent<SpriteRenderer>(), 1, 2);
			(tsj.jailExplosionSound, tsj.alarmSound, tsj.bossMusic) = (Obj("e").AddComponent<AudioSource>(), Obj("a").AddComponent<AudioSource>(), Obj("m").AddComponent<AudioSource>());
			// The tests treat the switch turning active as the end of the level.
			tsj.tsjSwitch.SetActive(false);
			tsj.endLvlSignal.enabled = false;
			tsj.gameObject.AddComponent<Animator>();
			tsj.gameObject.AddComponent<TsjAnimator>().tsjLvlManagerScript = tsj;
			tsj.gameObject.AddComponent<AudioSource>();
			tsj.gameObject.AddComponent<latipaSoundManager>().lvlManagerScript = tsj;
		});
		Host.Step();
	}

	/// <summary>A frame, with the floor's part that the physics engine plays: a falling cage rests
	/// on it and gets one collision when it lands.</summary>
	void Frame()
	{
		Host.Step();
		for (int i = 0; i < cages.Length; i++)
		{
			if (!cages[i])
				continue;
			Rigidbody2D body = cages[i].rigidbody2D;
			// A cage that isn't rising is set on the floor with zero velocity. It gets a collision
			// only on the frame it arrives, so a cage that rises again collides again on its next
			// landing.
			bool onFloor = body.transform.position.y <= floor.transform.position.y && body.velocity.y <= 0;
			if (onFloor)
			{
				body.transform.position = new Vector3(body.transform.position.x, floor.transform.position.y, 0);
				body.velocity = Vector2.zero;
				if (!touching[i])
					cages[i].gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(floor));
			}
			touching[i] = onFloor;
		}
	}

	[Fact]
	public void B2_TsjDropsFourCagesAWaveThenEnds()
	{
		Tsj();
		Assert.Equal(1, PlayerPrefs.GetInt("lvl116"));
		Transform camera = GameObject.FindGameObjectWithTag("tsjCamera").transform;
		bool attacked = false, shook = false;
		int landings = 0;
		// At most 2000 frames, or 40 s of game time.
		for (int i = 0; i < 2000 && !tsj.tsjSwitch.activeSelf; i++)
		{
			Frame();
			attacked |= tsj.GetComponent<Animator>().GetBool("Attacking");
			shook |= !camera.position.Equals(Vector3.zero);
			// Stopping every floor sound after counting makes the next landing a new play, so each
			// landing counts once.
			landings += cages.Count(c => c.hitFloorAudioSource.isPlaying);
			foreach (TsjJail cage in cages)
				cage.hitFloorAudioSource.Stop();
			if (cages.Any(c => c.canFall))
				Assert.Equal(4, cages.Count(c => c.canFall));
		}
		Assert.True(tsj.tsjSwitch.activeSelf && tsj.endLvlSignal.enabled && tsj.jailExplosionSound.isPlaying);
		// Two waves of four cages give 8 landings. The static record ends at 1 - 8 × 0.1 = 0.2,
		// checked to 4 decimal places.
		Assert.Equal(8, landings);
		Assert.Equal(1 - 8 * 0.1f, TsjJail.timeBeforeFallRecord, 4);
		Assert.True(attacked && shook && tsj.GetComponent<AudioSource>().isPlaying);
		Assert.True(tsj.alarmSound.isPlaying == false && tsj.bossMusic.isPlaying);
		Host.Run(0.5f);
		Assert.Equal(Vector3.zero, camera.position);
		Assert.All(cages, c => Assert.False(c));
		Assert.True(cages[0].explosion.activeSelf);
	}

	/// <summary>With the physics step at 0.01 s and frames of 0.02 s, the waits still take their
	/// seconds: 1 before the first wave, 1 before the cages fall, 0.5 on the floor.</summary>
	[Fact]
	public void TsjWaitsTakeTheirSecondsWhateverThePhysicsStep()
	{
		Time.fixedDeltaTime = 0.01f;
		Tsj();
		// 0.9 s is before the 1 s start; 1.1 s is after it.
		Host.Run(0.9f);
		Assert.DoesNotContain(cages, c => c.canFall);
		Host.Run(0.2f);
		TsjJail[] falling = cages.Where(c => c.canFall).ToArray();
		Assert.Equal(4, falling.Length);
		Host.Run(1);
		Assert.All(falling, c => Assert.Equal(3, c.rigidbody2D.gravityScale));
		while (!falling[0].touchGround)
			Frame();
		// 27 frames of 0.02 s make 0.54 s, just past the 0.5 s a cage stays down, so the gravity
		// scale is negative by then.
		for (int i = 0; i < 27; i++)
			Frame();
		Assert.All(falling, c => Assert.True(c.rigidbody2D.gravityScale < 0));
	}

	[Fact]
	public void B2_SwitchDropsEndJailSavesAndLoadsMenu()
	{
		Tsj(saved: 2);
		Assert.Equal(2, PlayerPrefs.GetInt("lvl116"));
		TrapTsjSwitch trap = null;
		EndTsjJail jail = null;
		Host.Load(() =>
		{
			jail = Obj("endJail", 0, 5).AddComponent<EndTsjJail>();
			jail.gameObject.AddComponent<Rigidbody2D>();
			jail.gameObject.AddComponent<AudioSource>();
			(jail.lastYPosition, jail.jailHandsOn, jail.LodAnimator, jail.endJailFloorHitSound) = (-5, Obj("hands").AddComponent<SpriteRenderer>(), tsj.GetComponent<Animator>(), Obj("hit").AddComponent<AudioSource>());
			jail.jailHandsOn.enabled = false;
			trap = Obj("trap").AddComponent<TrapTsjSwitch>();
			trap.gameObject.AddComponent<BoxCollider2D>();
			(trap.buttonGreen, trap.buttonRed, trap.tsjJail) = (Obj("g").AddComponent<SpriteRenderer>(), Obj("r").AddComponent<SpriteRenderer>(), jail);
			(trap.finishParticles, trap.starsSound) = (Obj("p").AddComponent<ParticleSystem>(), Obj("s").AddComponent<AudioSource>());
		});
		// Lowering the saved value to 1 after building makes the trap's save visible as the rise
		// to 2.
		PlayerPrefs.SetInt("lvl116", 1);
		Host.Step();
		trap.gameObject.SendMessage("OnTriggerEnter2D", (Collider2D)null);
		Assert.Equal(2, PlayerPrefs.GetInt("lvl116"));
		Assert.True(trap.buttonGreen.enabled && trap.finishParticles.isPlaying && trap.starsSound.isPlaying);
		Assert.False(trap.buttonRed.enabled || trap.collider2D.enabled);
		// Within 2 s the end jail rests at its lastYPosition of -5 and sets Ended on Tsj's
		// animator, which was passed in as LodAnimator.
		Host.Run(2);
		Assert.Equal(-5, jail.transform.position.y);
		Assert.True(jail.jailHandsOn.enabled && jail.GetComponent<AudioSource>().isPlaying);
		Assert.True(jail.LodAnimator.GetBool("Ended"));
		// A floor collider stops the jail's gravity. 2 s later the menu loads and the jail is
		// destroyed.
		jail.gameObject.SendMessage("OnTriggerEnter2D", floor.AddComponent<BoxCollider2D>());
		Assert.Equal(0, jail.rigidbody2D.gravityScale);
		Assert.True(jail.endJailFloorHitSound.isPlaying);
		Host.Run(2);
		Assert.Equal("Menu1", Application.loadedLevelName);
		Assert.False(jail);
	}
}
