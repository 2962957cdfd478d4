/*
 * Palette for brick colours. Super bricks get their own max and min colours; Brick blends between
 * the pair by remaining life.
 */
using UnityEngine;

public class ColorsManager : MonoBehaviour {

	public Color brickColorOnMaxLife;
	public Color brickColorOnMinLife;
	public Color maxBrickColorOnMaxLifeExceeded;
	public Color minBrickColorOnMaxLifeExceeded;

	public static ColorsManager instance;

	void Awake () {
		instance = this;
	}

	void Start () {
		
	}

	void Update () {
		
	}

	public Color getBrickColorOnMaxLife (Brick brick) {

		if (brick.isSuperBrick) {
			return maxBrickColorOnMaxLifeExceeded;
		}

		return brickColorOnMaxLife;
	}

	public Color getBrickColorOnMinLife (Brick brick) {

		if (brick.isSuperBrick) {
			return minBrickColorOnMaxLifeExceeded;
		}

		return brickColorOnMinLife;
	}


}
