/*
 * Destroys its own GameObject tempo seconds after it starts.
 */
using UnityEngine;

public class timedDestruct : MonoBehaviour {

	public float tempo;

	void Start () {
		Destroy (gameObject, tempo);
	}

}
