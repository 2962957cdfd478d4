/*
 * Holds the player character: sprite swaps for the laser bonus, a shake of the sprite, and the
 * level count. Awake stores the sprite and its position, which the normal sprite and StopShake
 * restore.
 */
using UnityEngine;
using System.Collections;

public class Character : MonoBehaviour {

	public Vector3 originalPosition;
	public Vector3 originalCharactherPosition;


	public static Character instance;

	public SpriteRenderer characterSpriteRenderer;
	public Sprite characterLaserBonusSprite;

	private Sprite originalCharacterSprite;



	[HideInInspector] public int level = 1;

	void Awake () {
		instance = this;
		originalPosition = transform.position;
		originalCharacterSprite = characterSpriteRenderer.sprite;
		originalCharactherPosition = characterSpriteRenderer.transform.position;
	}

	void Start () {
		
	}

	void Update () {
		
	}

	public void HideBallSprite () {
		MainBall.instance.gameObject.SetActive (false);
	}

	public void ShowBallSprite () {
		MainBall.instance.gameObject.SetActive (true);
	}

	public void SetLaserBonusSprite () {
		characterSpriteRenderer.sprite = characterLaserBonusSprite;
	}

	public void SetNormalSprite () {
		characterSpriteRenderer.sprite = originalCharacterSprite;
	}

	/// <summary>
	/// Every 0.05 s sets the sprite within 0.05 units of its stored position, z kept, until
	/// StopShake.
	/// </summary>
	public IEnumerator StartShakeCharacter () {

		while (true) {
			Vector3 newPosition = originalCharactherPosition + UnityEngine.Random.insideUnitSphere * 0.05f;
			newPosition.z = originalCharactherPosition.z;
			characterSpriteRenderer.transform.position = newPosition;
			yield return new WaitForSeconds (0.05f);
		}


	}

	public void StopShake () {
		// Stops every coroutine on this component, not only the shake, then puts the sprite back.
		StopAllCoroutines ();
		characterSpriteRenderer.transform.position = originalCharactherPosition;
	}

	public void IncreaseLevel () {
		level++;
		LevelText.instance.StartLevelIncreaseAnimation ();
	}

	public void Reset () {
		level = 1;
	}
}
