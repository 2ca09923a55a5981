using UnityEngine;
using System.Collections;

public class intro : MonoBehaviour {

	public GameObject fade;
	private AsyncOperation asyncload;
	public AudioClip selectAudio;
	public GameObject[] icons;

	void Start () {
		//carrega a cen principal
		asyncload = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync ("teste - ortografica - mobile reduzida");

		//nao permite ativar a cena carregada ainda
		asyncload.allowSceneActivation = false;



		//impede que a tela do celular apague
		Screen.sleepTimeout = SleepTimeout.NeverSleep;


		//inicia a animacao do loading
		StartCoroutine (animacaoloading ());
		StartCoroutine (carregarCenaAsync ());

	}
	//liga os icones em sequencia
	IEnumerator animacaoloading(){
		// 100 cycles of 1.2 s keeps the animation running about two minutes, longer than the load.
		for (int i = 0; i < 100; i++) {
		
			icons [0].gameObject.SetActive (false);
			icons [1].gameObject.SetActive (false);
			icons [2].gameObject.SetActive (false);

			yield return new WaitForSeconds (0.3f);
			icons [0].gameObject.SetActive (true);

			yield return new WaitForSeconds (0.3f);
			icons [1].gameObject.SetActive (true);
			yield return new WaitForSeconds (0.3f);
			icons [2].gameObject.SetActive (true);
			yield return new WaitForSeconds (0.3f);

		}
	}


	//modo assincrono, ou seja, carrega algo na contra mao, ele começa a carregar depois de 2 segundos, porque a cena primaria carrega mais rapido que ela
	IEnumerator carregarCenaAsync(){

		// The two-second wait gives the loading screen a minimum on-screen time before the load is
		// checked.
		yield return new WaitForSeconds (2.0f);
		// With activation off, progress stops at 0.9, so this is the "loaded" test.
		while (asyncload.progress < 0.9f) {
			yield return null;
		}

		fade.SetActive (true);//fade que antecede o som e a finalizacao da cena
		GetComponent<AudioSource> ().PlayOneShot (selectAudio);
		// Two seconds for the fade and sound before switching scenes.
		yield return new WaitForSeconds (2.0f);
		asyncload.allowSceneActivation = true;


	}
}
