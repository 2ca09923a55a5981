/*
 * Spins about local y by speed degrees every frame, so the turning rate follows the frame rate.
 */
using UnityEngine;

public class rotate : MonoBehaviour {

	public float speed;

	void Start () {
	
	}

	void Update () {
		transform.Rotate(Vector3.up * speed);
	}
}
