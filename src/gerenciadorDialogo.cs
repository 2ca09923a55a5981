using UnityEngine;
using System.Collections;
using UnityEngine.UI;

//usado na fase 1
public class gerenciadorDialogo : MonoBehaviour {

	public AudioClip audio;
	public Text textoDialogo;
	public AudioSource walkTalk;
	public AudioClip[] narracoes;
	public string[] frases;

	public GameObject[] proximosColliders;

	public int[] duracao;


	//sempre que um collider player entrar nele, proximo dialogo comeca
	void OnTriggerEnter(Collider other){

		if (other.CompareTag ("Player")) {

			GetComponent<BoxCollider> ().enabled = false;
			walkTalk.clip = audio;
			StartCoroutine (tocarDialogo ());

		}


	}


	IEnumerator tocarDialogo(){
		yield return new WaitForSeconds (1);

		//passa por dialogos armazenados em array
		for (int i = 0; i < narracoes.Length; i++) {
			//coloca audio
			walkTalk.clip = narracoes [i];
			walkTalk.Play ();

            //colocar texto com localizacao
            textoDialogo.text = Lean.Localization.LeanLocalization.GetTranslation(frases[i]).Text;


			// Durations are whole seconds per narration line.
			yield return new WaitForSeconds (duracao[i]);

		}
		//texto dialogo vai para vazio
		textoDialogo.text = " ";

		//ativa blocos em que o player vai caminhar
		for (int i = 0; i < proximosColliders.Length; i++) {
			// All following triggers are enabled together only after the last line.
			proximosColliders [i].gameObject.SetActive (true);

		}

		Destroy (this.gameObject);

	}

}
