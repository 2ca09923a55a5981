/*
 * Each frame, moves the UI image to this object's screen position as seen by the main camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class clampName : MonoBehaviour {



	public Image nameLabel;

	private Vector3 namePos;



	void Update () {
		namePos = Camera.main.WorldToScreenPoint (transform.position);



		nameLabel.transform.position = namePos;



	}

}
