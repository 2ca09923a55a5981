using UnityEngine;

public class introintro : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		//carrega intro que eh a cena sem loading, que contem os icones
		UnityEngine.SceneManagement.SceneManager.LoadScene ("intro");
	}
	


}
