/*
 * Same swap as objetoQuebrado, but the delay is always on: the broken copy appears at once and
 * this object is destroyed 0.2 s later.
 */
using UnityEngine;
using System.Collections;

public class objetoQuebradoTempo : MonoBehaviour {

	public GameObject quebrado;

	public void quebrar () {

	Instantiate (quebrado, gameObject.transform.position, gameObject.transform.rotation);
	StartCoroutine (tempo ());
	}

	IEnumerator tempo () {
		yield return new WaitForSeconds(.2f);
		Destroy (gameObject);
	}
}
