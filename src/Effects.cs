/*
 * Shared effects. DamageColorEffect fades a sprite from black to white over about 0.1 s; the
 * caller runs it with StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class Effects : MonoBehaviour {

	public static Effects instance;

	void Awake () {
		instance = this;
	}

	void Start () {

	}

	void Update () {
		
	}

	public IEnumerator DamageColorEffect (SpriteRenderer spriteRenderer) {
		float lerper = 0;
		float colorTransitionVelocity = 0.1f;
		while(lerper < 1f) {
			lerper += Time.deltaTime / colorTransitionVelocity;
			spriteRenderer.color = Color.Lerp (Color.black, Color.white, lerper);
			yield return new WaitForEndOfFrame ();
		}
	}
}
