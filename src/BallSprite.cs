using UnityEngine;

/// <summary>
/// Marker type used by Ball to locate its sprite child.
/// </summary>
public class BallSprite : MonoBehaviour
{
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
}
