// Plain stand-in for the mini-map asset's icon of its object.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour {
	public void DestroyItem (bool immediate) { }
}
