/*
 * Runs an enemy's hitscan shot: Fire casts a ray from tr along its forward axis, damages and
 * pushes whatever it hits, hurts the player on a Player-tagged hit, and flashes a laser line and
 * particle child briefly.
 */
using System.Collections;
using UnityEngine;

public class EnmyGun : MonoBehaviour {
	public int gunDamage = 1;
	public float fireRate = 0.25f;
	public float weaponRange = 50f;
	public float hitForce = 100f;
	public Transform gunEnd;

	public Transform tr;
	WaitForSeconds shotDuration = new WaitForSeconds(0.07f);
	AudioSource gunAudio;
	LineRenderer laserLine;
	float nextFire;
	GameObject particles;

	void Start () {
		laserLine = GetComponent<LineRenderer>();
		gunAudio = GetComponent<AudioSource> ();
	}

	public void Fire () {
		if( Time.time > nextFire ) {
			// Cooldown example: with fireRate 0.25, a shot at time 3.0 blocks further shots until
			// Time.time passes 3.25.
			nextFire = Time.time + fireRate;
			
			StartCoroutine (ShotEffect ());
			
			Vector3 rayOrigin = tr.position;
		
			// The visible beam starts at gunEnd while the ray itself starts at tr, so the two may
			// not line up.
			laserLine.SetPosition (0, gunEnd.position);
			
			RaycastHit hit;
			if (Physics.Raycast (rayOrigin, tr.forward, out hit, weaponRange)) {
				laserLine.SetPosition (1, hit.point);
				Debug.Log(hit.collider.gameObject.name);
				ShootableBox health = hit.collider.GetComponent<ShootableBox> ();
				if (health != null) {
					health.Damage (gunDamage);
				}
				if (hit.rigidbody != null) {
					// Force is applied against the surface normal, pushing the body away from the
					// side that was hit.
					hit.rigidbody.AddForce (-hit.normal * hitForce);
				}

				// A Player-tagged hit triggers pain on the Enemy component's target, not on the
				// hit collider, and lowers StatusBar.Power by 10.
				if(hit.collider.tag == "Player"){
					GetComponent<Enemy>().target.gameObject.GetComponent<AdvancedShooterKit.ASKInputManager>().Pain();
					StatusBar.Power -= 10;
				}
				
			} else {
				// On a miss the beam ends at full range along the ray direction.
				laserLine.SetPosition (1, rayOrigin + (tr.forward * weaponRange));
			}
		}

	}
	
	IEnumerator ShotEffect () {
		// The particle object is gunEnd's first child, looked up on the first shot and cached.
		if(!particles) particles = gunEnd.GetChild(0).gameObject; 
		particles.SetActive(true);
		laserLine.enabled = true;
		yield return shotDuration;
		laserLine.enabled = false;
		particles.SetActive(false);
	}
}
