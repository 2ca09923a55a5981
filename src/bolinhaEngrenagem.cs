/*
 * While a Player-tagged collider stays in this trigger, its DragShotMover gets estaNaEngrenagem
 * every physics step; leaving calls saiuEngrenagem once.
 */
using UnityEngine;

public class bolinhaEngrenagem : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerStay(Collider other){

		if (other.CompareTag ("Player")) {

			other.gameObject.GetComponent<DragShotMover> ().estaNaEngrenagem ();

		}


	}
	void OnTriggerExit(Collider other){


		if (other.CompareTag ("Player")) {

			other.gameObject.GetComponent<DragShotMover> ().saiuEngrenagem ();
		}


	}


}
