/*
 * Scrolls the renderer's main texture sideways without end, with the x offset set to elapsed time
 * times scrollSpeed; at 0.5 it reaches 2 after 4 s.
 */
using UnityEngine;

public class offSet : MonoBehaviour {

		public Renderer rend;
		public float scrollSpeed = 0.5f;
		void Start()
		{
			rend = GetComponent<Renderer>();
		}
		void Update()
		{
			float offset = Time.time * scrollSpeed;
			rend.material.SetTextureOffset ("_MainTex", new Vector2(offset, 0));
		}
}
