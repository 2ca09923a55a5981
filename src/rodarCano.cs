/*
 * Swings this object between 0 and 180 degrees about y without end, starting 5 s after Start and
 * pausing 8 s after each swing. saidaCorreta is active during the swing to 180 and while it rests
 * there; saidaErrada takes over for the swing back to 0.
 */
using UnityEngine;
using System.Collections;

public class rodarCano : MonoBehaviour {

	public GameObject saidaCorreta;
	public GameObject saidaErrada;

	void Start () {
		Invoke("mudar180", 5f);
	}
	void mudar180 () {
		StartCoroutine (mudar180tempo ());
	}
	IEnumerator mudar180tempo () {
		saidaCorreta.SetActive (true);
		saidaErrada.SetActive (false);
		GetComponent<AudioSource> ().Play ();
			for (int i = 0; i <= 180; i++) {
				// The 0.001 s wait is shorter than a frame, so each step resumes on a later frame
				// and a swing takes about 181 frames.
				yield return new WaitForSeconds(.001f);
				transform.eulerAngles = new Vector3(0, i, 0);
			}

		Invoke ("mudar0", 8f);
	}
	void mudar0 () {
		StartCoroutine (mudar0tempo ());
	}
	IEnumerator mudar0tempo () {
		saidaCorreta.SetActive (false);
		saidaErrada.SetActive (true);
		GetComponent<AudioSource> ().Play ();
		for (int i = 180; i >= 0; i--) {
			yield return new WaitForSeconds(.001f);
			transform.eulerAngles = new Vector3(0, i, 0);
		}

		Invoke ("mudar180", 8f);

	}
}
