/*
 * Steers a NavMeshAgent toward the object named ALKO and, when a layer-9 obstacle tagged Object
 * blocks the straight line, plans a detour over layer-8 Box markers. Update runs the blocking
 * check, finds the Box behind the obstacle and hands it to AStar. AStar greedily grows two routes
 * of marker positions toward target and sets newPath once a route's end sees target clearly.
 * Update then sends the agent to the selected route's last marker and, within one unit of it,
 * restores the ALKO target and calls ResetStuff. BoxDetect.Calced flags, shared by both routes,
 * keep a marker from being taken twice.
 */
using UnityEngine;

public class AmisStar : MonoBehaviour {

    public Vector3 target;
    private int pathId;
     private float speed=2;
     private float scale = 4;
    private bool clearWay=true;
    /// <summary>
    /// Two routes side by side: column 0 and column 1, each with up to 100 markers. pathCount holds
    /// how many rows of each column are filled.
    /// </summary>
    private Vector3[,] path = new Vector3[100, 2];
    private int[] pathCount = new int[2];
    private int selectedPathId=0;
    private int currentPathPoint = 0;
    /// <summary>
    /// Counts routes whose end has a clear view of target. The comparison at the end of AStar runs
    /// when this reaches 2.
    /// </summary>
    private int pathCalced = 0;
    private bool twoWaysFound = false;
    private bool newPath = false;
    private bool initPath = false;
    void Start()
    {
        target = GameObject.Find("ALKO").transform.position;
    }

    void ResetStuff()
    {
        pathCalced = 0;
        currentPathPoint = 0;
        selectedPathId = 0;
        initPath = false;
        
        pathCount[0] = 0;
        pathCount[1] = 0;
        twoWaysFound = false;
        newPath = false;
        pathId = 0;
        // Fresh arrays and cleared Calced flags on every Box let the next obstacle be planned over
        // all markers again. ObjectCalc.calculated is left set, so an obstacle already planned for
        // does not start planning again.
        path = new Vector3[100, 2];
        clearWay = true;
       GameObject[] boxes = GameObject.FindGameObjectsWithTag("Box");
        foreach (GameObject box in boxes)
        {
            box.GetComponent<BoxDetect>().Calced = false;
        }
    }

    void Update()
    {
        if (newPath)
        {
            if (!initPath)
            {
                Debug.Log("New path");
                initPath = true;
                // Index pathCount-1 is the last marker added, the one grown closest to target; for
                // a single-marker route it is row 0.
                target = path[pathCount[selectedPathId] - 1, selectedPathId];
                this.transform.LookAt(target);

            }
            else
            {
                // Arrival uses a one-unit radius. ResetStuff then turns clearWay back on, so the
                // blocking check resumes from the new position.
                if (Vector3.Distance(this.transform.position, target) < 1)
                {
                    target = GameObject.Find("ALKO").transform.position;
                    this.transform.LookAt(target);
                    ResetStuff();
                }
            }
        }

        // clearWay stays false from the moment an obstacle is taken until ResetStuff, so no new
        // obstacle check runs while a detour is planned or followed.
        if (clearWay)
        {
            Ray ray = new Ray(transform.position,GameObject.Find("ALKO").transform.position-transform.position);
            RaycastHit hit;
            // Only layer 9 is tested, within scale*2 = 8 units; a miss leaves target unchanged.
            if (Physics.Raycast(ray, out hit, scale*2, 1<<9))
            {
                if (hit.collider.tag == "Object" && !hit.collider.GetComponent<ObjectCalc>().calculated)
                {
                    Debug.Log("new path");
                    hit.collider.GetComponent<ObjectCalc>().calculated = true;
                    clearWay = false;

                    // The second ray runs from the hit point back toward the agent on layer 8
                    // only, so the first Box it meets is the marker on the agent's side of the
                    // obstacle.
                    Ray ray2 = new Ray(hit.point, transform.position - hit.point);
                    RaycastHit hit2;
                    if (Physics.Raycast(ray2, out hit2, Mathf.Infinity, 1 << 8))
                    {
                        if (hit2.collider.tag == "Box")
                        {
                            clearWay = false;
                            hit2.collider.GetComponent<BoxDetect>().Calced = true;
                            AStar(hit2.collider.gameObject, 0);
                        }
                        else
                        {
                            Debug.Log("asd");
                        }

                    }
                }
                else
                {
                    // Any other layer-9 hit, including an Object already planned for, refreshes
                    // target to ALKO's current position.
                    target = GameObject.Find("ALKO").transform.position;
                }
               
            }

            Debug.DrawRay(ray.origin, ray.direction*scale*2);

            
        }
        
        GetComponent<NavMeshAgent>().SetDestination(target);
    }

    void AStar(GameObject g,int id)
    {
        
        bool firstWayFound = false;
        
        int count = 0;
        GameObject[] objs = new GameObject[8];
        // The eight rays step 45 degrees around g's own axes, starting at forward and turning
        // toward right. Ray normalizes the diagonal sums, so each ray reaches the same 4 units.
        for (int i = 0; i < 8; i++)
        {
            Ray ray = new Ray();
            if (i == 0)
            {                
                ray = new Ray(g.transform.position, g.transform.forward);
            }
            if (i == 1)
            {
                ray = new Ray(g.transform.position, g.transform.forward+g.transform.right);
            }

            if (i == 2)
            {
                ray = new Ray(g.transform.position, g.transform.right);
            }

            if (i == 3)
            {
                ray = new Ray(g.transform.position, -1*g.transform.forward+g.transform.right);
            }

            if (i == 4)
            {
                ray = new Ray(g.transform.position, -1 * g.transform.forward);
            }

            if (i == 5)
            {
                ray = new Ray(g.transform.position, -1 * g.transform.forward-g.transform.right);
            }

            if (i == 6)
            {
                ray = new Ray(g.transform.position, -1 * g.transform.right);
            }
            
            if (i == 7)
            {
                ray = new Ray(g.transform.position, g.transform.forward-g.transform.right);
            }
            RaycastHit hit;            
            if (Physics.Raycast(ray, out hit, scale, 1 << 8))
            {
                
                if (hit.collider.tag == "Box" && !hit.collider.GetComponent<BoxDetect>().Calced)
                {
                     objs[count] = hit.collider.gameObject;
                     count++;
                     firstWayFound = true;
                 }
            }
        }
        float dist = 100000;
        float dist2 = 100000;
        int best1 = 0;
        int best2 = 0;
        // Before both routes exist, this keeps the nearest and second-nearest candidates to
        // target. For example, with distances 5, 3 and 7: i=0 gives best1=0; i=1 moves 0 to best2
        // and makes best1=1; 7 beats neither, leaving best1=1 and best2=0. Later steps use only
        // best1.
        for (int i = 0; i < count; i++)
        {
            if (twoWaysFound)
            {
                if (Vector3.Distance(objs[i].transform.position, target) < dist)
                {
                    dist = Vector3.Distance(objs[i].transform.position, target);
                    best1 = i;
                }
            }
            else
            {
                if (Vector3.Distance(objs[i].transform.position, target) < dist)
                {
                    dist2 = dist;
                    best2 = best1;
                    dist = Vector3.Distance(objs[i].transform.position, target);
                    best1 = i;
                }
                else if (Vector3.Distance(objs[i].transform.position, target) < dist2)
                {
                    dist2 = Vector3.Distance(objs[i].transform.position, target);
                    best2 = i;
                }
            }
        }
        if (count == 0)
        {
            Debug.Log("LET THE ERRORSHITSTORM BEGIN!");
        }
        // The first step with a candidate starts both routes, at one marker when it is the only one.
        // A route whose start sees target with no layer-9 Object in between is taken at once, route
        // 0 first.
        if (count > 0 && !twoWaysFound)
        {
            // Marking both starts Calced now keeps the recursive calls below from picking them
            // again for either route.
            path[pathCount[0], 0] = objs[best1].transform.position;
            objs[best1].GetComponent<BoxDetect>().Calced = true;
            pathCount[0]++;
            path[pathCount[1], 1] = objs[best2].transform.position;
            objs[best2].GetComponent<BoxDetect>().Calced = true;
            pathCount[1]++;
            twoWaysFound = true;

            Ray ray = new Ray(objs[best1].transform.position, target - objs[best1].transform.position);
            RaycastHit hit;
            bool path1 = true;
            bool path2 = true;
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << 9))
            {
                if (hit.collider.tag == "Object")
                {
                    path1 = false;
                }
            }

            Ray ray2 = new Ray(objs[best2].transform.position, target - objs[best2].transform.position);
            RaycastHit hit2;
            if (Physics.Raycast(ray2, out hit2, Mathf.Infinity, 1 << 9))
            {
                if (hit2.collider.tag == "Object")
                {
                    path2 = false;
                }
            }
            
            if (path1)
            {
                selectedPathId = 0;
                newPath = true;
            }
            else
            {
                if (path2 && path1 == false)
                {
                    Debug.Log(path[1, 0]);
                    selectedPathId = 1;
                    newPath = true;
                }
                else
                {
                    // Recursion is depth-first, so route 0 is grown to its end or a dead end
                    // before route 1 starts. Route 1 then sees only markers that route 0 left
                    // unclaimed.
                    AStar(objs[best1], 0);
                    AStar(objs[best2], 1);
                }
            }
        }   
        else
        {
            if (twoWaysFound && count > 0)
            {
                // Adds one marker to route id and recurses until the layer-9 ray from its end is
                // unobstructed; a dead end leaves the route unfinished. pathCalced counts the routes
                // that have finished.
                path[pathCount[id], id] = objs[best1].transform.position;
                objs[best1].GetComponent<BoxDetect>().Calced = true;
                pathCount[id]++;
                Ray ray = new Ray(objs[best1].transform.position, target - objs[best1].transform.position);
                RaycastHit hit;
                bool newboxcalc = true;
                if (Physics.Raycast(ray, out hit, Mathf.Infinity, 1 << 9))
                {
                    if (hit.collider.tag == "Object")
                    {
                        newboxcalc = false;
                        // Each step appends one row, so a route can hold at most 100 markers
                        // before path runs out of rows.
                        AStar(objs[best1], id);                       

                    }
                }
                if (newboxcalc)
                {
                    pathCalced++;
                    if (pathCalced == 2)
                    {
                        // With both routes finished, the one whose last marker lies nearer target
                        // wins, and a tie goes to route 0; for example, 2.5 against 3.0 selects
                        // route 0.
                        float route0Distance= Vector3.Distance(path[pathCount[0] - 1, 0], target);
                        float route1Distance = Vector3.Distance(path[pathCount[1] - 1, 1], target);
                        if (route0Distance <= route1Distance)
                        {
                            selectedPathId = 0;
                        }
                        else
                        {
                            selectedPathId = 1;
                        }
                        newPath = true;
                    }
                }
            }
        }
    }
}
