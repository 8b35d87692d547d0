/*
 * Moves this object straight toward the position the object named ALKO had at Start while probing
 * ahead with forward raycasts. While clearPath is true, a 10-unit forward ray watches for a
 * collider tagged Object. Once one is seen, the other branch casts unbounded forward rays, storing
 * hit points of Object colliders in points and setting clearPath back when anything else is hit.
 */
using UnityEngine;

public class AI : MonoBehaviour {

    private Vector3 pathPoint;
    private Vector3[] points=new Vector3[100];
    private bool clearPath = true;
    private float speed=2;
    private Ray[] ray=new Ray[100];
    private RaycastHit[] hit=new RaycastHit[100];
    private int rayCastLvl = 1;

    void Start()
    {
        pathPoint = GameObject.Find("ALKO").transform.position;
    }

    void Update()
    {
        if (clearPath)
        {
            ray[0] = new Ray(transform.position, transform.forward);
            if (Physics.Raycast(ray[0], out hit[0],10))
            {
                if (hit[0].collider.tag == "Object")
                {
                    clearPath = false;
                }
            }
        }
        else
        {
            for (int x = 0; x < rayCastLvl; x++)
            {
                ray[x] = new Ray(transform.position, transform.forward);
                // Each pass also fills index x+1, so rayCastLvl must stay at most 99 for the
                // 100-entry arrays.
                ray[x+1] = new Ray(transform.position, transform.forward);
                if (Physics.Raycast(ray[x], out hit[x]))
                {
                    if (hit[x].collider.tag == "Object")
                    {
                        points[x] = hit[x].point;
                    }
                    else
                    {
                        clearPath = true;
                    }
                }
                if (Physics.Raycast(ray[x+1], out hit[x+1]))
                {
                    if (hit[x+1].collider.tag == "Object")
                    {
                        points[x+1] = hit[x+1].point;
                    }
                    else
                    {
                        clearPath = true;
                    }
                }
            }
        }
          // Movement ignores the ray state. At speed 2 and 60 frames per second each step is about
          // 0.033 units, and MoveTowards never passes the target.
          transform.position = Vector3.MoveTowards(transform.position, pathPoint, Time.deltaTime*speed);
        Debug.DrawRay(ray[0].origin,ray[0].direction*10);
    }
}
