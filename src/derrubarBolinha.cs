/*
 * Calls cairGalho on the DragShotMover of any Player-tagged collider entering this trigger.
 */
using UnityEngine;

public class derrubarBolinha : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerEnter(Collider other){
		

		if (other.CompareTag ("Player")) {

			other.gameObject.GetComponent<DragShotMover> ().cairGalho ();

		}
	}

}
