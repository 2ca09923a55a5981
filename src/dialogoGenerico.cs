using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//manda uma frase com audio como parametro
public class dialogoGenerico : MonoBehaviour {

	public AudioClip audio;
	public Text textoDialogo;
	public string textoColocar;
	public GameObject proximoCollider;
	public float tempo;
	public AudioSource walkTalk;


	//sempre que um collider player entrar nele, proximo dialogo comeca
	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("Player")) {

			// Disabled first so the player cannot restart the line while it plays.
			GetComponent<BoxCollider> ().enabled = false;
			walkTalk.clip = audio;
			StartCoroutine (tempoPlay ());

		}


	}


	IEnumerator tempoPlay(){
		yield return new WaitForSeconds (1);
		walkTalk.Play ();

		//texto dialogo
		textoDialogo.text = textoColocar;

		// The subtitle stays for tempo seconds; the audio is not cut when it clears.
		yield return new WaitForSeconds (tempo);

		//texto dialogo
		textoDialogo.text = " ";
		proximoCollider.SetActive (true);
		Destroy (this.gameObject);

	}
}
