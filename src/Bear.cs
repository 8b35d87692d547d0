using UnityEngine;

/// <summary>
/// Holds state only; Start clears battle and Update does nothing.
/// </summary>
public class Bear : MonoBehaviour {
    [HideInInspector]
    public float promile = 0;
    private bool battle;

    private float aggroRange;

    private GameObject beerBottles;
	
	// Use this for initialization
	void Start () {
        battle = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
