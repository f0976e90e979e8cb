// Plain stand-in for a shootable target.
using UnityEngine;

public class ShootableBox : MonoBehaviour {
	public int health = 3;
	public void Damage (int amount) {
		health -= amount;
		if (health <= 0) gameObject.SetActive (false);
	}
}
