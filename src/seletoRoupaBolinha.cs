/*
 * Puts the saved outfit on a character when it starts. It reads the "chapeu", "oculus", "nariz",
 * "phone", "bigode" and "cabelo" preferences written by menuRoupas and switches on the child at
 * the array index that menu uses. Values that match no case, such as "null", turn nothing on, and
 * nothing is ever switched off, so any item already active stays. Unlike seletorRoupa it never
 * reads "corrente", so acessorios[0] is not shown even when saved.
 */
using UnityEngine;

public class seletoRoupaBolinha : MonoBehaviour {

	public GameObject[] chapeis;
	public GameObject[] oculus;
	public GameObject[] acessorios;
	public GameObject[] cabelos;

	void Start () {
		switch (PlayerPrefs.GetString ("chapeu")) {
		case "chapeu01":
			chapeis [0].gameObject.SetActive (true);
			break;
		case "chapeu02":
			chapeis [1].gameObject.SetActive (true);
			break;
		case "chapeu03":
			chapeis [2].gameObject.SetActive (true);
			break;
		case "chapeu04":
			chapeis [3].gameObject.SetActive (true);
			break;
		case "chapeu05":
			chapeis [4].gameObject.SetActive (true);
			break;
		}
		switch (PlayerPrefs.GetString ("oculus")) {
		case "oculus01":
			oculus [0].gameObject.SetActive (true);
			break;
		case "oculus02":
			oculus [1].gameObject.SetActive (true);
			break;
		case "oculus03":
			oculus [2].gameObject.SetActive (true);
			break;
		case "oculus04":
			oculus [3].gameObject.SetActive (true);
			break;
		}
		if (PlayerPrefs.GetString ("nariz") == "palhaco") {
			acessorios [1].gameObject.SetActive (true);
		}
		if (PlayerPrefs.GetString ("phone") == "phone") {
			cabelos [0].gameObject.SetActive (true);
		}
		switch (PlayerPrefs.GetString ("bigode")) {
		case "bigode01":
			acessorios [2].gameObject.SetActive (true);
			break;
		case "bigode02":
			acessorios [3].gameObject.SetActive (true);
			break;
		case "bigode03":
			acessorios [4].gameObject.SetActive (true);
			break;
		}
		switch (PlayerPrefs.GetString ("cabelo")) {
		case "cabelo01":
			cabelos [1].gameObject.SetActive (true);
			break;
		case "cabelo02":
			cabelos [2].gameObject.SetActive (true);
			break;
		case "cabelo03":
			cabelos [3].gameObject.SetActive (true);
			break;
		case "cabelo04":
			cabelos [4].gameObject.SetActive (true);
			break;
		}
	}
}
