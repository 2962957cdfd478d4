/*
 * Exposes the last awakened ball as a static instance, and Reset reactivates its game object.
 */
using UnityEngine;

public class MainBall : MonoBehaviour {

	public static MainBall instance;

	void Awake () {
		instance = this;
	}

	void Start () {
	
	}

	void Update () {
	
	}

	public void Reset(){
		gameObject.SetActive (true);
	}
}
