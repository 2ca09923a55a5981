using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//usado na fase 2 e na mesa 5
public class dialogo02 : MonoBehaviour {

	public AudioClip audio;
	public Text textoDialogo;
	public GameObject proximoCollider;
	public AudioSource walkTalk;


	//sempre que um collider player entrar nele, proximo dialogo comeca
	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("Player")) {

			// Disabled first so repeated entries during the one-second delay start no second
			// dialogue.
			GetComponent<BoxCollider> ().enabled = false;
			walkTalk.clip = audio;
			StartCoroutine (tempoPlay ());

		}


	}


	IEnumerator tempoPlay(){
		yield return new WaitForSeconds (1);
		walkTalk.Play ();

		//texto dialogo
		textoDialogo.text = "I did not knew where to go, but i knew that i needed to leave out this home.";

		// Each subtitle stays for its wait: 5 s then 6 s, about 12 s with the start delay.
		yield return new WaitForSeconds (5f);

		//texto dialogo
		textoDialogo.text = "Lot time ago, i was in the room  at second floor, i remember there was a hole in the celling. ";

		yield return new WaitForSeconds (6f);
		textoDialogo.text = " ";
		// Enables the next dialogue trigger only after this one ends, keeping lines in order.
		proximoCollider.SetActive (true);
		Destroy (this.gameObject);

	}

}
