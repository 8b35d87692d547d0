/*
 * Rocks the object back and forth about its local z axis.
 */
using UnityEngine;

public class Rotation : MonoBehaviour {
	public float rotationSpeed;
	
	private bool b_rotation = true;
	
	// Update is called once per frame
	void Update () 
	{
	 	if(b_rotation == true)
		{
			transform.Rotate(new Vector3(0, 0 , rotationSpeed*Time.deltaTime), Space.Self);
		}
		else
		{
			transform.Rotate(new Vector3(0, 0 , -rotationSpeed*Time.deltaTime), Space.Self);
		}
		
		// eulerAngles.z lies in [0, 360), so -35 degrees reads as 325. Each 10-degree window
		// catches the turn point when one frame moves less than 10 degrees.
		if(transform.eulerAngles.z > 30)
		{
			if(transform.eulerAngles.z < 40)
			{	
				
				b_rotation = false;
			}
		}
		
		if(transform.eulerAngles.z > 320)
		{
			if(transform.eulerAngles.z < 330)
			{
				
				b_rotation = true;
			}
		}
	}
}
