/*
 * Drives an enemy that idles until the tagged player comes within 40 units or its health drops,
 * then chases the player with a NavMeshAgent and sets animator attack flags once under 4 units of
 * path remain. Entering an animator state tagged "RTA" schedules Shoot, which calls Pain on the
 * player. A looping coroutine fires the gun separately. At zero health it plays the death
 * animation and deactivates 5 seconds later.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{

	public float distanceAway;
	public Transform thisObject; // The thing that needs to handle the death effect
	public Transform target;
	NavMeshAgent navComponent;
	public int health;
	public float deathDistance = 0.5f; // distance away at which to explode/destroy
	public EnmyGun eg;
	bool Attacking;
	bool nextAttack;
	public float Ngle;
	bool StartFollow;
	void Start()
	{
		// Start sets health to 5, so Update's health < 5 test means health has fallen below this
		// starting value.
		health = 5;
		target = GameObject.FindGameObjectWithTag("Player").transform;
		navComponent = gameObject.GetComponent<NavMeshAgent>();
		nextAttack = true;
		Attacking = false;
		Ngle = -16.6f;
		StartCoroutine(Attack());
	}
	void Update()
	{
		// && binds tighter than ||, so health 4 starts following even at distance 60; StartFollow
		// is never cleared.
		if (Vector3.Distance(transform.position, target.position) < 40 && !StartFollow || health < 5)
		{
			StartFollow = true;
		}

		if (!StartFollow)
		{
			GetComponent<Animator>().SetBool("Stop", true);
		}
		if (health > 0)
		{
			if (StartFollow)
			{
				if (target)
				{
					navComponent.SetDestination(target.position);
				}
				else
				{
					target = GameObject.FindGameObjectWithTag("Player").transform;

				}

				if (navComponent.remainingDistance < 4)
				{
					Vector3 direction = (target.position - transform.position);
					direction.y = 0;
					// A slerp factor of 1 snaps straight to the target rotation; zeroing y keeps
					// the enemy upright.
					transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 1f);
					GetComponent<Animator>().SetBool("Stop", true);
					GetComponent<Animator>().SetBool("Attack", true);
					Attacking = true;
				}
				else
				{
					Attacking = false;
					GetComponent<Animator>().SetBool("Stop", false);
					GetComponent<Animator>().SetBool("Attack", false);
				}

				if (Attacking)
				{
					// nextAttack lets only one Shoot be pending; Shoot sets it back to true.
					if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsTag("RTA") && nextAttack == true)
					{
						nextAttack = false;
						float time = Random.Range(2f, 4f);
						Invoke("Shoot", time);
					}

				}
			}


		}
		else
		{
			transform.GetComponent<CapsuleCollider>().enabled = false;
			GetComponent<Animator>().applyRootMotion = true;
			GetComponent<Animator>().SetBool("Dead", true);
			GetComponent<bl_MiniMapItem>().DestroyItem(true);
			StartCoroutine(dead());

		}


	}

	IEnumerator dead()
	{
		yield return new WaitForSeconds(5);
		LevelManager.currentCount++;
		gameObject.SetActive(false);



	}
	void Shoot()
	{
		if (health <= 0) return;

		// The integer Random.Range excludes its upper bound, giving actions 1 to 4.
		GetComponent<Animator>().SetInteger("Action", Random.Range(1, 5));
		nextAttack = true;
		target.gameObject.GetComponent<AdvancedShooterKit.ASKInputManager>().Pain();
		Invoke("shotof", 1f);



	}
	void shotof()
	{
		GetComponent<Animator>().SetInteger("Action", 0);
	}
	IEnumerator Attack()
	{
		while (true)
		{
			// Waits 5 to 10 seconds between shots, holding Fire true for 1 second.
			yield return new WaitForSeconds(Random.Range(5f, 10f));
			if (GetComponent<Animator>().GetBool("Attack") == true && GetComponent<Animator>().GetBool("Dead") == false)
			{
				GetComponent<Animator>().SetBool("Fire", true);
				eg.Fire();
				yield return new WaitForSeconds(1f);
				GetComponent<Animator>().SetBool("Fire", false);
			}
		}


	}

}
