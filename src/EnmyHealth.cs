using UnityEngine;

/// <summary>
/// Holds no state or behaviour, and both Unity callbacks are empty.
/// </summary>
public class EnmyHealth : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
