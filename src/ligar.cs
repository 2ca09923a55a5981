/*
 * Switch trigger for objects tagged bola. The first stay plays the sounds and the door-closing
 * animation. Three seconds later the ball's Rigidbody turns kinematic without gravity and the mat
 * collider is disabled. Two seconds after the ball leaves, entrou resets, the door opens and the
 * open button is shown.
 */
using UnityEngine;
using System.Collections;

public class ligar : MonoBehaviour {

	public AudioClip hitSound;
	public bool entrou;
	public bool saiu;
	public GameObject porta;
	public AnimationClip fechando;
	public AudioClip portaAudio;
	GameObject bola;
	public BoxCollider colliderTapete;
	public GameObject botaoAberto;
	public GameObject botaoFechado;




	bool entrouPrimeio;

	void Start () {
	
	}
	
	void OnTriggerStay(Collider other){

		if (other.CompareTag ("bola")) {
			// entrou latches because the stay callback fires every physics step, so this block
			// runs once until tempoDesligar clears it.
			if (entrou == false) {
				entrou = true;
				gameObject.GetComponent<AudioSource> ().PlayOneShot (hitSound);
				porta.GetComponent<Animation> ().Play ("porta_fechando");
				GetComponent<AudioSource> ().PlayOneShot (portaAudio);
				bola = other.gameObject;
				StartCoroutine (desligarBola ());


			
		
		}

		}


	}

	void OnTriggerExit(Collider other){
		if (other.CompareTag ("bola")) {
			StartCoroutine (tempoDesligar ());
		}
	}

	//da um tempo para a bola cair no interruptor
	IEnumerator desligarBola(){

		yield return new WaitForSeconds (3);
		bola.GetComponent<Rigidbody> ().useGravity = false;
		bola.GetComponent<Rigidbody> ().isKinematic = true;
		colliderTapete.enabled = false;

	}

//se bola sair do interruptor, este é reaberto
	IEnumerator tempoDesligar(){
		yield return new WaitForSeconds (2);


		saiu = true;
		entrou = false;
		gameObject.GetComponent<AudioSource> ().PlayOneShot (hitSound);
		porta.GetComponent<Animation> ().Play ("porta_abrindo");
		GetComponent<AudioSource> ().PlayOneShot (portaAudio);
		botaoAberto.SetActive (true);
		botaoFechado.SetActive (false);

	}



}
