/*
 * xUnit tests that build the scene through Program and run the stub engine in 0.1-second frames,
 * checking the win flow, enemy chasing and damage, enemy gun timing and the weapon-swap buttons.
 * Scene empties GameObject.all, but static fields such as StatusBar.Power and
 * CanvasManagment.CurrentLevel carry over between tests, so damage is measured from Power read at
 * each test's start.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests {

	/// <summary>
	/// Children keep the order in which Scene parented them, so index 0 is the enemy at x 30.
	/// </summary>
	static Enemy EnemyOf (LevelManager manager, int level, int index) { return manager.Levels[level].transform.GetChild (index).GetComponent<Enemy> (); }

	static void Play (int frames) { for (int i = 0; i < frames; i++) Engine.Step (0.1f); }

	[Fact]
	public void APlayedLevelIsWonWhenEveryEnemyIsDown () {
		Program.Main (new string[] { "2" });
		LevelManager manager = GameObject.all.Find (g => g.name == "LevelManager").GetComponent<LevelManager> ();
		// Expects counts 1 through 10, matching the i+1 enemies Scene gives level i.
		Assert.Equal (Enumerable.Range (1, 10), manager.EnmyCount);
		Assert.Equal (3, LevelManager.currentCount);
		for (int i = 0; i < 3; i++) Assert.False (EnemyOf (manager, 2, i).gameObject.activeSelf);
		Assert.True (CanvasManagment.Instance.YouWin.activeSelf);
	}

	[Fact]
	public void EnemiesWithinFortyUnitsChaseHurtAndShootThePlayer () {
		CanvasManagment.CurrentLevel = 2;
		LevelManager manager = Program.Scene ();
		int power = StatusBar.Power;
		Play (210);
		// After 210 frames (21 s), the enemies from x 30 and 35 are expected to stand about 2 from
		// the player at the origin, their stopping distance.
		for (int i = 0; i < 2; i++) Assert.InRange (EnemyOf (manager, 2, i).transform.position.x, 1.9f, 2.1f);
		Assert.True (StatusBar.Power < power);
		Assert.True (manager.Follow.GetComponent<PlayerAttacker> ().MyInput.pains > (power - StatusBar.Power) / 10);
		Enemy far = EnemyOf (manager, 2, 2);
		Assert.Equal (40, far.transform.position.x);
		far.health = 4;
		Play (10);
		Assert.True (far.transform.position.x < 40);
	}

	[Fact]
	public void AnEnemyGunHitsThePlayerOncePerFireRate () {
		LevelManager manager = Program.Scene ();
		Play (2);
		Enemy enemy = EnemyOf (manager, CanvasManagment.CurrentLevel, 0);
		enemy.transform.rotation = Quaternion.LookRotation (new Vector3 (-1, 0, 0));
		int power = StatusBar.Power;
		enemy.eg.Fire ();
		enemy.eg.Fire ();
		// Two back-to-back shots are expected to land once, taking 10 power.
		Assert.Equal (1, manager.Follow.GetComponent<PlayerAttacker> ().MyInput.pains);
		Assert.Equal (power - 10, StatusBar.Power);
		Play (3);
		enemy.eg.Fire ();
		Assert.True (enemy.GetComponent<LineRenderer> ().enabled);
	}

	[Fact]
	public void OnlyASecondWeaponSwapsTheButtons () {
		PlayerAttacker attacker = Program.Scene ().Follow.GetComponent<PlayerAttacker> ();
		attacker.WeaponChange ();
		Assert.False (attacker.Reloader.activeSelf);
		Assert.Null (attacker.FireButton.sprite);
		attacker.CollectWeapon ();
		attacker.WeaponChange ();
		Assert.True (attacker.Reloader.activeSelf);
		Assert.Same (attacker.GunFire, attacker.FireButton.sprite);
		attacker.WeaponChange ();
		Assert.False (attacker.Reloader.activeSelf);
		Assert.Same (attacker.ArrowFire, attacker.FireButton.sprite);
	}
}
