// Does the Unity player's part: lays out the scene and runs its frames.
using UnityEngine;
using UnityEngine.UI;
using AdvancedShooterKit;

public class Program {

	/// <summary>
	/// Empties GameObject.all first, because every new GameObject registers there and stale objects
	/// would still be stepped and hit by raycasts; returns the manager, whose Follow is the player.
	/// </summary>
	public static LevelManager Scene () {
		GameObject.all.Clear ();
		GameObject player = new GameObject ("Player");
		player.tag = "Player";
		player.AddComponent<Collider> ();
		PlayerAttacker attacker = player.AddComponent<PlayerAttacker> ();
		attacker.MyInput = player.AddComponent<ASKInputManager> ();
		attacker.WeaponChanger = new GameObject ("WeaponChanger").AddComponent<Image> ();
		attacker.FireButton = new GameObject ("FireButton").AddComponent<Image> ();
		attacker.GunWeapon = new Sprite ();
		attacker.GunFire = new Sprite ();
		attacker.ArrowWeapon = new Sprite ();
		attacker.ArrowFire = new Sprite ();
		attacker.Reloader = Hidden ("Reloader");
		new GameObject ("Canvas").AddComponent<CanvasManagment> ().YouWin = Hidden ("YouWin");
		LevelManager manager = new GameObject ("LevelManager").AddComponent<LevelManager> ();
		manager.Follow = player;
		manager.Positions = new GameObject ("Positions");
		new GameObject ("Spawn").transform.SetParent (manager.Positions.transform);
		manager.Levels = new GameObject[10];
		manager.EnmyCount = new int[10];
		// Level i gets i+1 enemies in a row at x = 30 + 5j, so level 2, for instance, holds
		// enemies at 30, 35 and 40.
		for (int i = 0; i < 10; i++) {
			manager.Levels[i] = Hidden ("Level");
			for (int j = 0; j <= i; j++) {
				GameObject enemy = new GameObject ("Enemy");
				enemy.transform.SetParent (manager.Levels[i].transform);
				enemy.transform.position = new Vector3 (30 + 5 * j, 0, 0);
				enemy.AddComponent<NavMeshAgent> ().stoppingDistance = 2;
				// Setting the Animator's Attack bool makes its state report the tag RTA.
				enemy.AddComponent<Animator> ().stateTags["Attack"] = "RTA";
				enemy.AddComponent<CapsuleCollider> ();
				enemy.AddComponent<bl_MiniMapItem> ();
				enemy.AddComponent<LineRenderer> ();
				EnmyGun gun = enemy.AddComponent<EnmyGun> ();
				gun.tr = gun.gunEnd = enemy.transform;
				Hidden ("Muzzle flash").transform.SetParent (enemy.transform);
				enemy.AddComponent<Enemy> ().eg = gun;
			}
		}
		return manager;
	}

	/// <summary>
	/// An inactive object keeps itself and its children out of Engine.Step and raycasts until it is
	/// activated.
	/// </summary>
	static GameObject Hidden (string name) {
		GameObject hidden = new GameObject (name);
		hidden.SetActive (false);
		return hidden;
	}

	public static void Main (string[] args) {
		// A non-numeric argument makes int.Parse throw.
		CanvasManagment.CurrentLevel = args.Length > 0 ? int.Parse (args[0]) : 0;
		LevelManager manager = Scene ();
		// Faces the player along +x, toward the enemies.
		manager.Follow.transform.rotation = Quaternion.LookRotation (new Vector3 (1, 0, 0));
		PlayerAttacker attacker = manager.Follow.GetComponent<PlayerAttacker> ();
		// The first frame runs Start on the active scripts, which sets the
		// CanvasManagment.Instance read just below.
		Engine.Step (0.1f);
		GameObject won = CanvasManagment.Instance.YouWin;
		// At most 1200 frames of 0.1 s, or 120 simulated seconds, stopping once YouWin is shown;
		// the player fires every tenth frame, which is once a second.
		for (int frame = 2; frame <= 1200 && !won.activeSelf; frame++) {
			if (attacker.MyInput.rounds == 0) attacker.Reload ();
			if (frame % 10 == 0) attacker.Fire ();
			Engine.Step (0.1f);
		}
		System.Console.WriteLine (LevelManager.currentCount + " enemies down, power " + StatusBar.Power + (won.activeSelf ? ", won" : ", not won"));
	}
}
