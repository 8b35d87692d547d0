/*
 * Lets the player drag a ball across a "Plane" surface with the mouse and fling it on release,
 * slingshot style. Before the first press the ball follows the cursor and stays kinematic; a press
 * records a start point, and the release turns physics back on and pushes along start minus end.
 * When the ball hits something tagged "Jammu", it stops dead and passes the same force on to that
 * body.
 */
using UnityEngine;

public class JumppaPallo : MonoBehaviour {
	
	bool start = false;
	bool grabbed = false;
	float velocity = 0;
	
	Vector3 startPoint;
	Vector3 lastFrameStartPoint;
	
	Vector3 endPoint;
	Vector3 direction;
	
	// Use this for initialization
	void Start () {
	
	}
	
	void Update () 
	{
	Ray ray =  Camera.main.ScreenPointToRay(Input.mousePosition);
	RaycastHit hit;
	
	// Once grabbed is set by a click, the ball stops following the cursor when the button is not
	// held.
	if(grabbed == false && Physics.Raycast(ray, out hit, 300f))
		{
		if (hit.collider.tag == "Plane")
		{
			transform.position = new Vector3 (hit.point.x,hit.point.y + 0.7f, hit.point.z);
			gameObject.rigidbody.isKinematic = true;
        }
		
		}
		
		if(Input.GetMouseButton(0))
		{
			grabbed = true;
			
			
			if(Physics.Raycast(ray, out hit, 200f))	
			{
				if(hit.collider.tag == "Plane")
				{
					transform.position = new Vector3 (hit.point.x,hit.point.y + 0.7f, hit.point.z);
				
					if(start == false)
					{
						startPoint = transform.position;
						// velocity is the distance from this press to the previous release point,
						// or to the origin on the first press, not the length of the current drag.
						velocity = Vector3.Distance(startPoint, endPoint);
						start = true;
					}
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0) )
		{
			gameObject.rigidbody.isKinematic = false;
			
			endPoint = transform.position;
			// Points from the release back to the press: a press at (0,0,0) and a release at
			// (3,0,0) give (-3,0,0), so the ball flies opposite to the drag.
			direction = startPoint - endPoint;
			
			rigidbody.AddForce(direction*(velocity * 100));
			   
			start = false;
			Debug.Log (velocity);
		}
		
		lastFrameStartPoint = startPoint;
	}
	
	void OnCollisionEnter(Collision col)
	{
	if(col.gameObject.tag == "Jammu")
		{
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.Sleep();
		
		// Reuses the ball's last launch force; the hit object needs a Rigidbody.
		col.gameObject.GetComponent<Rigidbody>().AddForce(direction*(velocity * 100));
		
		}
	}
}
