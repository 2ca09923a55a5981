using UnityEngine;
using System.Collections;

public class canoErrado : MonoBehaviour {

	public GameObject bola;
	public GameObject saida01;

	public AudioClip canoSound;
	public GameObject explosao;

	public Camera cameraPrincipal;
	public GameObject colliderAmpliarcamera;

	void Start () {
	
	}
	
	//faz a bola cair em um tubo que destroi a poisicao da cameraque se ajeitou para a direcao da bolinha
	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("Player")) {
			other.gameObject.GetComponent<TrailRenderer> ().enabled = false;
			GetComponent<AudioSource>().PlayOneShot(canoSound);


			// Teleports the assigned ball object, not necessarily the collider that entered.
			bola.transform.position = saida01.transform.position;



			Instantiate (explosao, saida01.transform.position, saida01.transform.rotation);

			// Resets the zoom so the zoom trigger can enlarge it again from 0.9.
			cameraPrincipal.orthographicSize = 0.9f;
			// Re-arms the zoom trigger that disabled itself after its first use.
			colliderAmpliarcamera.gameObject.GetComponent<BoxCollider> ().enabled = true;

			StartCoroutine (voltarTrail (other.gameObject));

		}


	}
	//como quesei habilitando o trail quanto a bola se movimentava, trava um pouco a camera, entao faço com que ele reinicie apenas 
	//quando a bola estiver no tubo de destino
	IEnumerator voltarTrail(GameObject bola){

		yield return new WaitForSeconds (1.0F);

		bola.gameObject.GetComponent<TrailRenderer> ().enabled = true;


	}


}
