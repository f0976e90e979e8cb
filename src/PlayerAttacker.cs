/*
 * UI button handlers pass fire, reload, weapon change, jump, zoom and weapon-collection input to
 * an ASKInputManager. A successful weapon change also swaps the button sprites. MyEnum exposes
 * this object statically once Start has run.
 */
using UnityEngine;
using UnityEngine.UI;
using AdvancedShooterKit;

public class PlayerAttacker : MonoBehaviour {

	public ASKInputManager MyInput;
	public Image WeaponChanger, FireButton;
	public Sprite GunWeapon, GunFire, ArrowWeapon, ArrowFire;
	public GameObject Reloader;
	public static GameObject MyEnum;
	int weapon;
	float changerate;
	// Use this for initialization
	void Start () {
		weapon = 0;
		MyEnum = this.gameObject;
		changerate= Time.time;
	}

	public void Fire()
	{

		// The shared WeaponBase.shooted flag is cleared before each fire request is forwarded.
		WeaponBase.shooted = false;
		MyInput.Fire ();
	}
	public void Reload()
	{
		MyInput.Reload ();
	}

	public void WeaponChange()
	{
		// Only a switch that returns true from the input manager changes the sprites and the
		// Reloader.
		if (MyInput.WeaponChange ()) {
			// weapon toggles between 0 and 1 only when the switch succeeds, and Reloader is shown
			// only at 1.
			if (weapon == 0) {
				weapon = 1;
				Reloader.SetActive (true);
				WeaponChanger.sprite = ArrowWeapon;
				FireButton.sprite = GunFire;
			} else {
				weapon = 0;
				Reloader.SetActive (false);
				WeaponChanger.sprite = GunWeapon;
				FireButton.sprite = ArrowFire;
			}
		}
	}

	public void Jump()
	{
		MyInput.Jump ();
	}
	public void Zoom()
	{
		MyInput.Zoom ();
	}


public void CollectWeapon()
	{
		MyInput.CollectWeapon ();
	}


}
