// Plain stand-in for a shootable target: Damage takes from its health of 3 and deactivates it at 0.
using UnityEngine;

public class ShootableBox : MonoBehaviour {
	public int health = 3;
	public void Damage (int amount) {
		health -= amount;
		if (health <= 0) gameObject.SetActive (false);
	}
}
