using UnityEngine;
using System.Collections;

public class ampliarCamera : MonoBehaviour {

	public Camera cameraPrincipal;
	private float tamanhoCamera;


	void Start () {
	
	}

	//sempre que um collider player entrar nele, a camera comeca a ampliar
	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("Player")) {


			StartCoroutine (ampliar ());


			// Disabling the trigger stops a second entry from starting another zoom coroutine
			// alongside this one.
			GetComponent<BoxCollider> ().enabled = false;

		}


	}

	IEnumerator ampliar(){


		// Grows by 0.01 every 0.05 s, about 0.2 units per second, until the size reaches 1.5; a
		// larger starting size never grows.
		while (cameraPrincipal.orthographicSize < 1.5f) {
			cameraPrincipal.orthographicSize = cameraPrincipal.orthographicSize + 0.01f;

			yield return new WaitForSeconds (0.05f);

		}
	}

}
