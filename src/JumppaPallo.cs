using UnityEngine;

/// <summary>
/// A draggable ball that follows the mouse on "Plane" until first clicked, then is flung on
/// release.
/// </summary>
public class JumppaPallo : MonoBehaviour {
	
	bool start = false;
	bool parent = false;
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
	Ray invis =  Camera.main.ScreenPointToRay(Input.mousePosition);
	RaycastHit trimisible;
	
	// Once parent is set by a click, the ball stops following the cursor when the button is not
	// held.
	if(parent == false && Physics.Raycast(invis, out trimisible, 300f))
		{
		if (trimisible.collider.tag == "Plane")
		{
			transform.position = new Vector3 (trimisible.point.x,trimisible.point.y + 0.7f, trimisible.point.z);
			// Kinematic while hovering so physics does not move it away from the cursor.
			gameObject.rigidbody.isKinematic = true;
        }
		
		}
		
		if(Input.GetMouseButton(0))
		{
			parent = true;
			
			
			if(Physics.Raycast(invis, out trimisible, 200f))	
			{
				if(trimisible.collider.tag == "Plane")
				{
					transform.position = new Vector3 (trimisible.point.x,trimisible.point.y + 0.7f, trimisible.point.z);
				
					if(start == false)
					{
						startPoint = transform.position;
						// Velocity is the distance from this press to the previous release point,
						// so a longer move between throws gives a harder throw.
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
			// Direction points from the release back to the press position, giving a
			// slingshot-style launch.
			direction = startPoint - endPoint;
			
			rigidbody.AddForce(direction*(velocity * 100));
			   
			start = false;
			Debug.Log (velocity);
		}
		
		lastFrameStartPoint = startPoint;
	}
	
	void OnCollisionEnter(Collision col)
	{
	// On hitting the character, this ball stops and passes its launch force on to him.
	if(col.gameObject.tag == "Jammu")
		{
		rigidbody.velocity = Vector3.zero;
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.Sleep();
		
		col.gameObject.GetComponent<Rigidbody>().AddForce(direction*(velocity * 100));
		
		}
	}
}
