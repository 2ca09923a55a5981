using UnityEngine;
using System.Collections;

public class cano01 : MonoBehaviour {

	public GameObject bola;
	public GameObject saida01;

	public AudioClip canoSound;
	public GameObject explosao;

	// Use this for initialization
	void Start () {
	
	}

	//faz a bola cair no segundo tubo. apenas serve para ser mais uma diversão para o jogador
	void OnTriggerEnter(Collider other){
		

		if (other.CompareTag ("Player")) {
			// Trail is hidden before teleporting so no streak is drawn from the entry to the exit
			// pipe.
			other.gameObject.GetComponent<TrailRenderer> ().enabled = false;
			GetComponent<AudioSource>().PlayOneShot(canoSound);

			// Moves the assigned ball, not the collider that entered, so both must be the same
			// object.
			bola.transform.position = saida01.transform.position;

			Instantiate (explosao, saida01.transform.position, saida01.transform.rotation);

			StartCoroutine (voltarTrail (other.gameObject));

		}


	}

	//faz o trail voltar, o que buga a vista do jogador se chamar quando a bola estiver viajando no ar
	IEnumerator voltarTrail(GameObject bola){

		// One second lets the ball settle in the exit pipe before the trail returns.
		yield return new WaitForSeconds (1.0F);

		bola.gameObject.GetComponent<TrailRenderer> ().enabled = true;


	}

}
