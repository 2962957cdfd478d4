/*
 * Exposes the world-space edges of this object's BoxCollider2D as the centre plus or minus its
 * half-size. For example, a box centred at x 0 with extents 3 gives edges at -3 and 3, and top is
 * the larger y.
 */
using UnityEngine;

public class BonusSpawnBound : MonoBehaviour
{
	public static BonusSpawnBound instance;

	private BoxCollider2D boxCollider;

	void Awake()
	{
		instance = this;
		boxCollider = GetComponent<BoxCollider2D>();
	}

	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	public float LeftSideXCoord()
	{
		return boxCollider.bounds.center.x - boxCollider.bounds.extents.x;
	}

	public float RightSideXCoord()
	{
		return boxCollider.bounds.center.x + boxCollider.bounds.extents.x;
	}

	public float TopSideYCoord()
	{
		return boxCollider.bounds.center.y + boxCollider.bounds.extents.y;
	}

	public float BottomSideYCoord()
	{
		return boxCollider.bounds.center.y - boxCollider.bounds.extents.y;
	}
}
