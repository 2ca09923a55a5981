using UnityEngine;

public class changeColor : MonoBehaviour {

	public GameObject[] seta;

	/// <summary>
	/// Starting at 1 makes the first tick green; the index then alternates 1, 2, 1, 2.
	/// </summary>
	private int indice=1;


	void Start (){

		// First change after one second, then once per second.
		InvokeRepeating ("mudarCor", 1.0f, 1.0f);

	}

	//luz da indicacao da mesa piscar, desde do inicio meio fraco, depois forte e assim continua
	void mudarCor(){

		if (indice == 1) {
		
			for (int i = 0; i < seta.Length; i++) {
			
				seta [i].GetComponent<Renderer> ().material.color = Color.green;
			
			}
		}


		if (indice == 2) {

			for (int i = 0; i < seta.Length; i++) {

				seta [i].GetComponent<Renderer> ().material.color = Color.cyan;

				// Reset inside the loop; with an empty array the index stays 2 and keeps rising,
				// so no colour changes again.
				indice = 0;
			}

		}
		indice++;


	}

}
