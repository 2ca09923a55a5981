/*
 * Spins about local z at speed degrees per second, 20 by default.
 */
using UnityEngine;

public class rotateWindwill : MonoBehaviour {

	public float speed = 20f;
	
	void Update () {
		transform.Rotate (new Vector3 (0, 0, speed) * Time.deltaTime);
	}
}
