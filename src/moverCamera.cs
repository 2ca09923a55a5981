/*
 * Lets the arrow keys nudge the main camera a short way from where it was when the key went down.
 * SmoothCamera2D is switched off while a key nudges the camera and back on when the key is
 * released. Four flags block directions: holding an arrow blocks its opposite, and releasing it
 * blocks that same arrow until verificarBotao finds no arrow held. lancarBola blocks all four for
 * a second.
 */
using UnityEngine;
using System.Collections;

public class moverCamera : MonoBehaviour {

	public GameObject cameraPrincipal;
	public float ancoraX;
	/// <summary>
	/// temAncoraX and temAncoraY record whether an anchor is already set for that axis, so the
	/// anchor is taken only once per press.
	/// </summary>
	bool temAncoraX = false;
	/// <summary>
	/// When true, each flag blocks the direction it names: Update moves right only while direita is
	/// false, and pressing right sets esquerda, so left is ignored until the flags clear.
	/// </summary>
	bool direita = false;
	bool esquerda = false;
	bool up = false;
	bool down = false;
	bool temAncoraY = false;
	public float ancoraY;
	bool tirandoTempo = false;

	void Start () {

	}
	

	void Update () {
	
		if (Input.anyKey) {
			// Right moves 1 unit per second along the camera's local x until it is 1 unit past the
			// anchor. Example: with the anchor at 3.0, stepping stops once x reaches 4.0,
			// overshooting by at most one frame's step.
			if (Input.GetKey (KeyCode.RightArrow) && direita == false) {
				esquerda = true;
				if (temAncoraX == false) {
					temAncoraX = true;
					ancoraX = cameraPrincipal.transform.position.x;
				}
				if (cameraPrincipal.transform.position.x - ancoraX < 1) {
					cameraPrincipal.GetComponent<SmoothCamera2D> ().enabled = false;
					cameraPrincipal.transform.Translate (Time.deltaTime * 1, 0, 0);
				}
			}
			if (Input.GetKey (KeyCode.LeftArrow) && esquerda == false) {
				direita = true;
				if (temAncoraX == false) {
					temAncoraX = true;
					ancoraX = cameraPrincipal.transform.position.x;
				}
				if (cameraPrincipal.transform.position.x - ancoraX > -1) {
					cameraPrincipal.GetComponent<SmoothCamera2D> ().enabled = false;
					cameraPrincipal.transform.Translate (Time.deltaTime * -1, 0, 0);
				}
			}
			// Up stops 0.4 above the anchor, while down stops 1 below it, so the vertical range
			// runs from -1 to +0.4.
			if (Input.GetKey (KeyCode.UpArrow) && up == false) {
				down = true;
				if (temAncoraY == false) {
					temAncoraY = true;
					ancoraY = cameraPrincipal.transform.position.y;
				}
				if (cameraPrincipal.transform.position.y - ancoraY < .4f) {
					cameraPrincipal.GetComponent<SmoothCamera2D> ().enabled = false;
					cameraPrincipal.transform.Translate (0, Time.deltaTime * 1, 0);
				}
			}
			if (Input.GetKey (KeyCode.DownArrow) && down == false) {
				up = true;
				if (temAncoraY == false) {
					temAncoraY = true;
					ancoraY = cameraPrincipal.transform.position.y;
				}
				if (cameraPrincipal.transform.position.y - ancoraY > -1) {
					cameraPrincipal.GetComponent<SmoothCamera2D> ().enabled = false;
					cameraPrincipal.transform.Translate (0, Time.deltaTime * -1, 0);
				}
			}
		}

		//input key up
		if (Input.GetKeyUp (KeyCode.RightArrow) && direita == false) {
			esquerda = false;
			direita = true;
			StartCoroutine (verificarBotao ());
			cameraPrincipal.GetComponent<SmoothCamera2D> ().enabled = true;
			temAncoraX = false;
		}
		if (Input.GetKeyUp (KeyCode.LeftArrow) && esquerda == false) {
			direita = false;
			esquerda = true;
			StartCoroutine (verificarBotao ());
			cameraPrincipal.GetComponent<SmoothCamera2D> ().enabled = true;
			temAncoraX = false;
		}
		if (Input.GetKeyUp (KeyCode.UpArrow) && up == false) {
			down = false;
			up = true;
			StartCoroutine (verificarBotao ());
			cameraPrincipal.GetComponent<SmoothCamera2D> ().enabled = true;
			temAncoraY = false;
		}
		if (Input.GetKeyUp (KeyCode.DownArrow) && down == false) {
			up = false;
			down = true;
			StartCoroutine (verificarBotao ());
			cameraPrincipal.GetComponent<SmoothCamera2D> ().enabled = true;
			temAncoraY = false;
		}
	}

	/// <summary>
	/// Unblocks all four directions only if no arrow is held once the wait ends; otherwise the
	/// flags stay as they are until a later release or zerarBotoes.
	/// </summary>
	IEnumerator verificarBotao () {
		yield return new WaitForSeconds (.01f);
		if (Input.GetKey (KeyCode.RightArrow) == false && Input.GetKey (KeyCode.LeftArrow) == false && Input.GetKey (KeyCode.UpArrow) == false && Input.GetKey (KeyCode.DownArrow) == false) {
			direita = false;
			esquerda = false;
			up = false;
			down = false;
		}
	}
	/// <summary>
	/// Locks out all four directions for one second, drops both anchors so the next press takes a
	/// new one, and gives the camera back to SmoothCamera2D.
	/// </summary>
	public void lancarBola () {
		direita = true;
		esquerda = true;
		up = true;
		down = true;
		temAncoraX = false;
		temAncoraY = false;
		cameraPrincipal.GetComponent<SmoothCamera2D> ().enabled = true;
		StartCoroutine (zerarBotoes ());
	}
	/// <summary>
	/// Clears the four flags one second after lancarBola; a verificarBotao that ends sooner can
	/// clear them earlier if no arrow is held.
	/// </summary>
	IEnumerator zerarBotoes() {
		yield return new WaitForSeconds (1f);
		direita = false;
		esquerda = false;
		up = false;
		down = false;
	}
}
