/*
 * Holds one static Power value, 100 at start, shared across scenes.
 */
using UnityEngine;

public class StatusBar : MonoBehaviour {

	public static int Power = 100;
}
