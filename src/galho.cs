using UnityEngine;
using System.Collections;

public class galho : MonoBehaviour {
	public GameObject galhoObject;
	public GameObject colliderderrubar;

	MeshRenderer rendererGalho;
	Texture texturaNormal;
	Color corOriginal;
	public float tempo;


	public GameObject galhoQuebrado;

	void Start(){
		rendererGalho= galhoObject.GetComponent<MeshRenderer> ();

		// Stores the first texture and colour so the flash effect can restore them.
		texturaNormal = rendererGalho.material.mainTexture;
		corOriginal = rendererGalho.material.color;

	}
	//se player entra no galho, ele inicia a rotina para que o galho quebre e caia
	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("Player")) {
			StartCoroutine (quebrarGalho ());
			StartCoroutine (efeitoDano ());

		}



	}

	//coroutine que faz o galho quebrar
	IEnumerator quebrarGalho(){

		// Prevents a second break while this one is running; re-enabled at the end.
		GetComponent<BoxCollider> ().enabled = false;

		yield return new WaitForSeconds (tempo);

		//colisor da bolinha que da o impulso na bolinha
		colliderderrubar.SetActive (true);
		// The push collider exists for only 0.1 s, a single short impulse on the ball.
		yield return new WaitForSeconds (0.1f);
		colliderderrubar.SetActive (false);

		Instantiate (galhoQuebrado, gameObject.transform.position, gameObject.transform.rotation);

		//desativa do cenario e depois ativa, para ter efeito do nivel quebrar
		galhoObject.SetActive (false);
		// The branch stays hidden two seconds, then returns so it can break again.
		yield return new WaitForSeconds (2.0f);

		galhoObject.SetActive (true);
		GetComponent<BoxCollider> ().enabled = true;

	}

	//efeito de dano aplicado no galho
	IEnumerator efeitoDano(){
		// 30 cycles of 0.1 s each flash white for about 3 seconds.
		for (int i = 0; i < 30; i++) {
			rendererGalho.material.mainTexture = null;
			rendererGalho.material.color = Color.white;
			yield return new WaitForSeconds (0.05f);

			rendererGalho.material.mainTexture = texturaNormal;
			rendererGalho.material.color = corOriginal;

			yield return new WaitForSeconds (0.05f);
		}
	}

}
