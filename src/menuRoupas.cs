/*
 * Runs the outfit menu: each public method is a button handler that hides the items of one slot,
 * shows the chosen item and its selection marker, plays selectChapeu, and writes the choice to
 * PlayerPrefs under keys such as "chapeu", "oculus", "bigode" and "cabelo". seletorRoupa and
 * seletoRoupaBolinha read those strings back, so both sides must agree on keys, values and array
 * slots. Hats and hair exclude each other. Hat five excludes glasses, nose and mustache: picking
 * one of those while "chapeu" is "chapeu05" switches to hat one.
 */
using UnityEngine;
using UnityEngine.UI;

public class menuRoupas : MonoBehaviour {

	/// <summary>
	/// Panel shown by escolherChapeu; nothing in this class hides it again.
	/// </summary>
	public GameObject chapeusUI;
	/// <summary>
	/// Each item array pairs index for index with its Selecionado array of markers, and the hide
	/// helpers loop over both.
	/// </summary>
	public GameObject[] chapeus;
	public GameObject[] chapeuSelecionado;
	/// <summary>
	/// oculus only uses indexes 0 to 3, but oculusSelecionado needs a fifth entry at index 4 for
	/// the marker that oculusNull shows.
	/// </summary>
	public GameObject[] oculus;
	public GameObject[] oculusSelecionado;
	/// <summary>
	/// At least five entries are indexed: slot 0 is set by corrente, slot 1 by narizPalhaco, and
	/// slots 2 to 4 by bigode01 to bigode03.
	/// </summary>
	public GameObject[] acessorios;
	public GameObject[] acessoriosSelecionado;
	/// <summary>
	/// Slot 0 is set by phone and slots 1 to 4 by cabelo01 to cabelo04.
	/// </summary>
	public GameObject[] cabelos;
	public GameObject[] cabelosSelecionado;

	/// <summary>
	/// Played through the AudioSource on this GameObject by every selection handler, so each
	/// handler throws if that component is missing.
	/// </summary>
	public AudioClip selectChapeu;

	/// <summary>
	/// Overwrites all seven saved choices with defaults every time this component starts, so each
	/// visit to the menu begins from hat one and nothing else; it only writes preferences and
	/// switches no object on or off.
	/// </summary>
	void Start () {
		PlayerPrefs.SetString ("chapeu", "chapeu01");
		// Readers compare only against item values, so "nada" here and "null" elsewhere both mean
		// nothing is worn.
		PlayerPrefs.SetString ("corrente", "nada");
		PlayerPrefs.SetString ("oculus", "null");
		PlayerPrefs.SetString ("bigode", "null");
		PlayerPrefs.SetString ("nariz", "null");
		PlayerPrefs.SetString ("phone", "null");
		PlayerPrefs.SetString ("cabelo", "null");
	}
		
	public void escolherChapeu () {
		chapeusUI.SetActive (true);
	}

	/// <summary>
	/// Choosing a hat hides every hat and every hair except cabelos[0], and saves "cabelo" as
	/// "null", because hats and hair replace each other while the phone in slot 0 stays.
	/// </summary>
	public void chapeu01 () {
		apagarChapeus ();
		apagarCabelo ();
		chapeus [0].gameObject.SetActive (true);
		chapeuSelecionado [0].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("chapeu", "chapeu01");
		PlayerPrefs.SetString ("cabelo", "null");
	}
	public void chapeu02 () {
		apagarChapeus ();
		apagarCabelo ();
		chapeus [1].gameObject.SetActive (true);
		chapeuSelecionado [1].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("chapeu", "chapeu02");
		PlayerPrefs.SetString ("cabelo", "null");
	}
	public void chapeu03 () {
		apagarChapeus ();
		apagarCabelo ();
		chapeus [2].gameObject.SetActive (true);
		chapeuSelecionado [2].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("chapeu", "chapeu03");
		PlayerPrefs.SetString ("cabelo", "null");
	}
	public void chapeu04 () {
		apagarChapeus ();
		apagarCabelo ();
		chapeus [3].gameObject.SetActive (true);
		chapeuSelecionado [3].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("chapeu", "chapeu04");
		PlayerPrefs.SetString ("cabelo", "null");
	}
	/// <summary>
	/// oculusNull runs first: it clears every slot, resets all preferences and ends by selecting
	/// hat one. The lines after it then hide that hat again and store "chapeu05", so the sound
	/// plays three times: in oculusNull, in chapeu01 and here.
	/// </summary>
	public void chapeu05 () {
		oculusNull ();
		apagarChapeus ();
		chapeus [4].gameObject.SetActive (true);
		chapeuSelecionado [4].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("chapeu", "chapeu05");
	}

	/// <summary>
	/// Hides every hat and every hat marker and leaves the preferences untouched.
	/// </summary>
	void apagarChapeus () {
		for (int i = 0; i < chapeus.Length; i++) {
			chapeus [i].gameObject.SetActive (false);
		}
		for (int i = 0; i < chapeuSelecionado.Length; i++) {
			chapeuSelecionado [i].gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// If the stored hat is "chapeu05", this switches to hat one, which also clears hair and stores
	/// "cabelo" as "null". The same check follows in oculus02 to oculus04, narizPalhaco and
	/// bigode01 to bigode03.
	/// </summary>
	public void oculus01 () {
		apagarOculus ();
		oculus [0].gameObject.SetActive (true);
		oculusSelecionado [0].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("oculus", "oculus01");
		if (PlayerPrefs.GetString ("chapeu") == "chapeu05") {
			chapeu01 ();
		}
	}
	public void oculus02 () {
		apagarOculus ();
		oculus [1].gameObject.SetActive (true);
		oculusSelecionado [1].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("oculus", "oculus02");
		if (PlayerPrefs.GetString ("chapeu") == "chapeu05") {
			chapeu01 ();
		}
	}
	public void oculus03 () {
		apagarOculus ();
		oculus [2].gameObject.SetActive (true);
		oculusSelecionado [2].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("oculus", "oculus03");
		if (PlayerPrefs.GetString ("chapeu") == "chapeu05") {
			chapeu01 ();
		}
	}
	public void oculus04 () {
		apagarOculus ();
		oculus [3].gameObject.SetActive (true);
		oculusSelecionado [3].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("oculus", "oculus04");
		if (PlayerPrefs.GetString ("chapeu") == "chapeu05") {
			chapeu01 ();
		}
	}
	/// <summary>
	/// Resets the whole outfit, not just the glasses: it hides glasses, mustaches, hats, hair,
	/// accessory slots 0 and 1 and cabelos[0], shows the no-glasses marker and resets every
	/// preference to its Start default.
	/// </summary>
	public void oculusNull () {
		apagarOculus ();
		apagarBigode ();
		apagarChapeus ();
		apagarCabelo ();
		acessorios [0].gameObject.SetActive (false);
		acessorios [1].gameObject.SetActive (false);
		acessoriosSelecionado [0].gameObject.SetActive (false);
		acessoriosSelecionado [1].gameObject.SetActive (false);
		oculusSelecionado [4].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		cabelos [0].gameObject.SetActive (false);
		cabelosSelecionado [0].gameObject.SetActive (false);
		//reset tudo
		PlayerPrefs.SetString ("chapeu", "chapeu01");
		PlayerPrefs.SetString ("corrente", "nada");
		PlayerPrefs.SetString ("oculus", "null");
		PlayerPrefs.SetString ("bigode", "null");
		PlayerPrefs.SetString ("nariz", "null");
		PlayerPrefs.SetString ("phone", "null");
		PlayerPrefs.SetString ("cabelo", "null");
		// Shows hat one and its marker so the scene matches the "chapeu01" just stored; this plays
		// the sound a second time.
		chapeu01 ();
	}

	/// <summary>
	/// Adds to the outfit without hiding anything. Only oculusNull turns slots 0 and 1 off again.
	/// Unlike narizPalhaco, this does not check for hat five.
	/// </summary>
	public void corrente () {
		acessorios [0].gameObject.SetActive (true);
		acessoriosSelecionado [0].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("corrente", "corrente");
	}

	public void narizPalhaco () {
		acessorios [1].gameObject.SetActive (true);
		acessoriosSelecionado [1].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("nariz", "palhaco");
		if (PlayerPrefs.GetString ("chapeu") == "chapeu05") {
			chapeu01 ();
		}
	}

	/// <summary>
	/// Mustaches exclude each other but not the items in slots 0 and 1; bigode02 and bigode03 do
	/// the same for slots 3 and 4.
	/// </summary>
	public void bigode01 () {
		apagarBigode ();
		acessorios [2].gameObject.SetActive (true);
		acessoriosSelecionado [2].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("bigode", "bigode01");
		if (PlayerPrefs.GetString ("chapeu") == "chapeu05") {
			chapeu01 ();
		}
	}
	public void bigode02 () {
		apagarBigode ();
		acessorios [3].gameObject.SetActive (true);
		acessoriosSelecionado [3].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("bigode", "bigode02");
		if (PlayerPrefs.GetString ("chapeu") == "chapeu05") {
			chapeu01 ();
		}
	}
	public void bigode03 () {
		apagarBigode ();
		acessorios [4].gameObject.SetActive (true);
		acessoriosSelecionado [4].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("bigode", "bigode03");
		if (PlayerPrefs.GetString ("chapeu") == "chapeu05") {
			chapeu01 ();
		}
	}

	/// <summary>
	/// Shows cabelos[0] next to any hat or hair, since the hat and hair handlers never hide this
	/// slot; it does not check for hat five.
	/// </summary>
	public void phone () {
		cabelos [0].gameObject.SetActive (true);
		cabelosSelecionado [0].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("phone", "phone");
	}

	/// <summary>
	/// Stores "chapeu" as "null" first, so a later glasses, nose or mustache choice no longer finds
	/// "chapeu05" and leaves the hair alone. Hair then hides every hat. cabelo02 to cabelo04 repeat
	/// these steps for slots 2 to 4.
	/// </summary>
	public void cabelo01 () {
		PlayerPrefs.SetString ("chapeu", "null");
		apagarCabelo ();
		apagarChapeus ();
		cabelos [1].gameObject.SetActive (true);
		cabelosSelecionado [1].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("cabelo", "cabelo01");
	}
	public void cabelo02 () {
		PlayerPrefs.SetString ("chapeu", "null");
		apagarCabelo ();
		apagarChapeus ();
		cabelos [2].gameObject.SetActive (true);
		cabelosSelecionado [2].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("cabelo", "cabelo02");
	}
	public void cabelo03 () {
		PlayerPrefs.SetString ("chapeu", "null");
		apagarCabelo ();
		apagarChapeus ();
		cabelos [3].gameObject.SetActive (true);
		cabelosSelecionado [3].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("cabelo", "cabelo03");
	}
	public void cabelo04 () {
		PlayerPrefs.SetString ("chapeu", "null");
		apagarCabelo ();
		apagarChapeus ();
		cabelos [4].gameObject.SetActive (true);
		cabelosSelecionado [4].gameObject.SetActive (true);
		GetComponent<AudioSource> ().PlayOneShot (selectChapeu);
		PlayerPrefs.SetString ("cabelo", "cabelo04");
	}
	/// <summary>
	/// Hides all glasses and all glasses markers, including the no-glasses marker at index 4.
	/// </summary>
	void apagarOculus () {
		for (int i = 0; i < oculus.Length; i++) {
			oculus [i].gameObject.SetActive (false);
		}
		for (int i = 0; i < oculusSelecionado.Length; i++) {
			oculusSelecionado [i].gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Starts at 2 so the items in slots 0 and 1 survive a mustache change.
	/// </summary>
	void apagarBigode () {
		for (int i = 2; i < acessorios.Length; i++) {
			acessorios [i].gameObject.SetActive (false);
		}
		for (int i = 2; i < acessoriosSelecionado.Length; i++) {
			acessoriosSelecionado [i].gameObject.SetActive (false);
		}
	}
	/// <summary>
	/// Starts at 1 so cabelos[0] stays visible when the hair changes.
	/// </summary>
	void apagarCabelo () {
		for (int i = 1; i < cabelos.Length; i++) {
			cabelos [i].gameObject.SetActive (false);
		}
		for (int i = 1; i < cabelosSelecionado.Length; i++) {
			cabelosSelecionado [i].gameObject.SetActive (false);
		}
	}
}
