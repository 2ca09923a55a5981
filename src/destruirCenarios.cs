using UnityEngine;

public class destruirCenarios : MonoBehaviour {

	public GameObject cenario;


//destroi o cenario zero criado anteriormente
	void OnTriggerEnter(Collider other){


		if (other.CompareTag ("Player")) {


			// Destroys this trigger too so the scenery is removed only once.
			Destroy (cenario);
			Destroy (this.gameObject);
		}
	}


}
