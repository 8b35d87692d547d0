using UnityEngine;


/// <summary>
/// Paths toward ALKO each frame and faces the camera.
/// </summary>
public class PlanBAI : MonoBehaviour {

	Vector3 target;
	
	// Use this for initialization
	void Start () 
	{
		target = GameObject.Find("ALKO").transform.position;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		GetComponent<NavMeshAgent>().SetDestination(target);
		transform.LookAt(Camera.main.transform.position);

	}
	
	
}
