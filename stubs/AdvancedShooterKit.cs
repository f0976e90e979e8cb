// Plain stand-in for the Advanced Shooter Kit asset: the player's controls and weapons.
using UnityEngine;

namespace AdvancedShooterKit {

	public class WeaponBase {
		public static bool shooted;
	}

	public class ASKInputManager : MonoBehaviour {
		public int rounds = 10, weapons = 1, weapon, pains;

		public void Fire () {
			RaycastHit hit;
			if (rounds == 0) return;
			rounds--;
			WeaponBase.shooted = true;
			if (Physics.Raycast (transform.position, transform.forward, out hit, 100) && hit.collider.GetComponent<Enemy> ())
				hit.collider.GetComponent<Enemy> ().health--;
		}
		public void Reload () { rounds = 10; }
		public void CollectWeapon () { weapons++; }
		public bool WeaponChange () { weapon = (weapon + 1) % weapons; return weapons > 1; }
		public void Jump () { }
		public void Zoom () { }
		public void Pain () { pains++; }
	}
}
