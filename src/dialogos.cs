/*
 * One-shot dialogue trigger. When Player enters, it disables its BoxCollider so it cannot fire
 * again, loads the clip and runs a timed sequence of four captions. Then it blanks the caption,
 * activates the next trigger and destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class dialogos : MonoBehaviour {

	public AudioClip audio;
	public Text textoDialogo;
	public GameObject proximoCollider;
	public AudioSource walkTalk;


	//sempre que um collider player entrar nele, proximo dialogo comeca
	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("Player")) {

			GetComponent<BoxCollider> ().enabled = false;
			walkTalk.clip = audio;
			StartCoroutine (tempoPlay ());

		}


	}


	IEnumerator tempoPlay(){
		yield return new WaitForSeconds (1);
		walkTalk.Play ();

		//texto dialogo
		textoDialogo.text = "Hi, i am Nicky and i wanna tell you my story";

		// The whole sequence lasts 1+4+5+5+6 = 21 seconds from entry before control passes to
		// proximoCollider.
		yield return new WaitForSeconds (4f);

		//texto dialogo
		textoDialogo.text = "I have lived for years inside a box with a lot others like me";

		yield return new WaitForSeconds (5f);

		//texto dialogo
		textoDialogo.text = "We did not have joy, no dreams, no purpose in all these years ";

		yield return new WaitForSeconds (5f);

		//texto dialogo
		textoDialogo.text = "One day, i decided tha i would follow my feelings, and find some purpose for me. ";


		yield return new WaitForSeconds (6f);
		textoDialogo.text = " ";
		proximoCollider.SetActive (true);
		Destroy (this.gameObject);

	}

}
