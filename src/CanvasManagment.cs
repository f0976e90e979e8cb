/*
 * Keeps the chosen level and the instance last started; GamePlay_YouWin activates YouWin.
 */
using UnityEngine;

public class CanvasManagment : MonoBehaviour {

	public static int CurrentLevel;
	public static CanvasManagment Instance;
	public GameObject YouWin;

	void Start () {
		Instance = this;
	}

	public void GamePlay_YouWin (int index) {
		YouWin.SetActive (true);
	}
}
