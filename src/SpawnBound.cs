/*
 * Exposes the world-space edges of this object's box collider as the spawn area. Each call
 * computes them from the bounds center plus or minus the extents, so they follow any movement or
 * scaling.
 */
using UnityEngine;

public class SpawnBound : MonoBehaviour {

	BoxCollider2D boxCollider;
	public static SpawnBound instance;

	// Use this for initialization
	void Awake () {
		instance = this;
		boxCollider = GetComponent<BoxCollider2D> ();
	}
	
	void Start () {
		// Logs the bottom edge once at startup.
		print (BottomSideYCoord ());
	}

	// Update is called once per frame
	void Update () {
	
	}

	public float LeftSideXCoord(){
		// For a center x of 0 and an x extent of 2, the left side is -2 and the right side is 2.
		return boxCollider.bounds.center.x - boxCollider.bounds.extents.x;
	}
	public float RightSideXCoord(){
		return boxCollider.bounds.center.x + boxCollider.bounds.extents.x;
	}
	public float TopSideYCoord(){
		return boxCollider.bounds.center.y + boxCollider.bounds.extents.y;
	}
	public float BottomSideYCoord(){
		return boxCollider.bounds.center.y - boxCollider.bounds.extents.y;
	}
}
