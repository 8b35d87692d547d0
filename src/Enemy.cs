/*
 * Each frame sends this NavMeshAgent to the current position of the object named Jamnu, reapplies
 * speed, and turns it to face the main camera at height 1.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

    public Vector3 target;
    public float speed;
	
	// Update is called once per frame
	void Update () {
        target = GameObject.Find("Jamnu").transform.position;
        GetComponent<NavMeshAgent>().SetDestination(target);
        GetComponent<NavMeshAgent>().speed = speed;
        transform.LookAt(new Vector3(Camera.main.transform.position.x, 1, Camera.main.transform.position.z));
        
	}

    void Start()
    {
        GetComponent<NavMeshAgent>().radius = 0.5f;
    }
}
