/*
 * Empty Start and Update; it adds no behaviour.
 */
using UnityEngine;

public class ConstantFadeEffect : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
		
	}
}
