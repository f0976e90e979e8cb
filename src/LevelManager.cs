/*
 * Activates the level chosen by CanvasManagment.CurrentLevel, spawns the player at a random child
 * of Positions, and declares a win once the static currentCount equals that level's enemy count.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	public GameObject[] Levels;
	public int[] EnmyCount;
	public GameObject Follow;
	public GameObject Positions;
	public static int currentCount;
	public static GameObject Player;
	// Use this for initialization
	void Start () {
		Player = Follow;
		currentCount = 0;
		// Levels and EnmyCount must each hold at least ten entries; a level's enemy count is its
		// direct child count.
		for (int i = 0; i < 10; i++) {
			EnmyCount[i] = Levels[i].transform.childCount;		
		}

		Levels[CanvasManagment.CurrentLevel].SetActive(true);
		Player.transform.position = Positions.transform.GetChild (Random.Range (0, Positions.transform.childCount)).position;
	}
	
	// Update is called once per frame
	bool once;
	void Update () {
		if (!once && currentCount == EnmyCount [CanvasManagment.CurrentLevel]) {
			// The once flag ensures the win is reported a single time.
			once = true;
			CanvasManagment.Instance.GamePlay_YouWin (0);		
		}
	}
}
