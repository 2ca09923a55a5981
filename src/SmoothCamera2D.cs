/*
 * Eases this object toward a spot where the target shows at viewport point (0.5, 0.1), centered
 * near the bottom. Start and FixedUpdate run the same step and share velocity across SmoothDamp
 * calls.
 */
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour
{	
	public Transform target;
	
	public Camera camera;
	
	public float dampTime = 0.15f;
	
	private Vector3 point;
	
	private Vector3 delta;
	
	private Vector3 destination;
	
	private Vector3 velocity = Vector3.zero;

	void Start()
	{
		point = camera.WorldToViewportPoint(target.position);
		
		delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.1f, point.z));
		
		destination = transform.position + delta;
		
		transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
	}
	
	void FixedUpdate() 
	{
		// Skips the step once the target is destroyed or unset.
		if (target)
		{
			point = camera.WorldToViewportPoint(target.position);
			
			// delta is the target's world offset from that viewport anchor, measured at the
			// target's own depth.
			delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.5f, 0.1f, point.z));
			
			destination = transform.position + delta;
			
			transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
		}        
	}
}
