/*
 * Two UI button handlers start coroutines that play a click and spawn a fade. After one second
 * they call Register on bl_Register. Two seconds later, salvar reloads the named scene and
 * salvarSair quits.
 */
using UnityEngine;
using System.Collections;

public class comandosReiniciar : MonoBehaviour {

	public bl_Register registrarDados;
	public AudioClip clickSound;
	public GameObject fade;

	//botao de salvar e reiniciar a aplicacao
	public void botaoSalvar() {
		// The coroutine is started by a string name, so renaming salvar without changing this
		// string is not caught when compiling.
		StartCoroutine ("salvar");
	}

	//botao de salvar e sair da aplicacao
	public void botaoSalvarSair() {
		StartCoroutine ("salvarSair");
	}

	IEnumerator salvar(){

		GetComponent<AudioSource>().PlayOneShot(clickSound);
		Instantiate (fade, gameObject.transform.position, transform.rotation);

		yield return new WaitForSeconds (1.0f);
		registrarDados.Register ();


		yield return new WaitForSeconds (2.0f);

		Application.LoadLevel ("teste - ortografica - mobile reduzida");
	}

	IEnumerator salvarSair(){

		GetComponent<AudioSource>().PlayOneShot(clickSound);
		Instantiate (fade, gameObject.transform.position, transform.rotation);

		yield return new WaitForSeconds (1.0f);
		registrarDados.Register ();

		yield return new WaitForSeconds (2.0f);

		Application.Quit ();
	}
}
