/*
 * Spawns objeto at this trigger's pose each time a Player-tagged collider enters.
 */
using UnityEngine;

public class colisoes : MonoBehaviour {

	public GameObject objeto;


	void OnTriggerEnter(Collider other){
		

		if (other.CompareTag ("Player")) {

			Instantiate (objeto, gameObject.transform.position, gameObject.transform.rotation);
		}

	}
}
