using UnityEngine;

public class ShopBallsContainer : MonoBehaviour {

	public static ShopBallsContainer instance;

	// Use this for initialization
	void Awake () {
		// Only publishes the singleton reference. The class has no other behaviour.
		instance = this;
	}
	
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
}
