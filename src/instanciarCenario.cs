using UnityEngine;

public class instanciarCenario : MonoBehaviour {

	//cenario vlaor zero que esta fora da cena, mas que eh instanciado para o player, para nao carregar coisas sendo que ele esta bem longe ainda da cena
	public GameObject cenario;

	void OnTriggerEnter(Collider other){
		

		if (other.CompareTag ("Player")) {


			// The scenery is kept inactive until the player approaches; this trigger removes
			// itself so activation happens once.
			cenario.SetActive (true);
			Destroy (this.gameObject);
		}


	}
}
