/*
 * Swaps this object for its broken version: quebrar spawns quebrado at the same position and
 * rotation, then destroys this object either at once or, when comTempo is set, 0.4 s later through
 * tempo.
 */
using UnityEngine;
using System.Collections;

public class objetoQuebrado : MonoBehaviour {

	public GameObject quebrado;
	public bool comTempo = false;

	public void quebrar () {
		if (comTempo == false) {
			Instantiate (quebrado, gameObject.transform.position, gameObject.transform.rotation);
			Destroy (gameObject);
		}
		if (comTempo == true) {
			Instantiate (quebrado, gameObject.transform.position, gameObject.transform.rotation);
			StartCoroutine (tempo ());
		}
	}

	IEnumerator tempo () {
		yield return new WaitForSeconds(.4f);
		Destroy (gameObject);
	}
}
