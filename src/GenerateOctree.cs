/*
 * Fills the area of this object's MeshCollider bounds with Box prefabs loaded from Resources. They
 * form a grid 4 units apart at the bounds' center height, parented to this object.
 */
using UnityEngine;

public class GenerateOctree : MonoBehaviour {

    private int countX;
    private int countZ;
    private GameObject clone;

	// Use this for initialization
	void Start () {
        GameObject g = Resources.Load("Box") as GameObject;
        // Extents are half sizes, so extents/2 steps of 4 span the full width from the max corner
        // toward negative; a 40-unit width gives extents 20 and 10 columns at offsets 0 to 36.
        for (int x = 0; x < gameObject.GetComponent<MeshCollider>().bounds.extents.x / 2; x++)
        {
            for (int y = 0; y < gameObject.GetComponent<MeshCollider>().bounds.extents.z / 2; y++)
            {
                clone = Instantiate(g, new Vector3(gameObject.GetComponent<MeshCollider>().bounds.center.x + gameObject.GetComponent<MeshCollider>().bounds.extents.x - countX, gameObject.GetComponent<MeshCollider>().bounds.center.y, gameObject.GetComponent<MeshCollider>().bounds.center.z + gameObject.GetComponent<MeshCollider>().bounds.extents.z - countZ), Quaternion.identity) as GameObject;
                clone.transform.parent = gameObject.transform;
                countZ += 4;
            }
            countZ = 0;
            countX += 4;
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
