/*
 * Walks this agent across the NavMesh toward the object named "ALKO"; coming within 2 units of it
 * costs a life and asks GameManager for the Level1 state. The promiles value counts down each
 * frame and sets the agent's speed through a table of brackets. While BeerCount is above zero,
 * which Move raises whenever a beer or booze item is dropped, each frame looks for the nearest
 * object tagged "BeerBotle" and heads there instead if it is nearer than ALKO. A coroutine gated
 * by canPlay plays a random clip at most once every 10 seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Jammu : MonoBehaviour 
{
	Vector3 target;
	public int BeerCount;
	private float speed = 0.1f;
	private GameObject[] beerBottles = new GameObject[10];
	private GameObject aggroBottle;
	private GameGUI guiItem;
	[SerializeField]
	public float promiles = 10; 
	
	public AudioClip[] jammuSounds;
	
	bool canPlay = true;
	
	// Use this for initialization
	void Start () 
	{
		guiItem = GameObject.Find("tk2dCamera").GetComponent<GameGUI>();
		target = GameObject.Find("ALKO").transform.position;			
	}
	
	
	void Update () 
	{
		// This runs before the move below, so it tests the position reached last frame.
		if(Vector3.Distance(transform.position, GameObject.Find("ALKO").transform.position) < 2)
		{
			GameManager.Instance.Lives--;
			GameManager.Instance.setGameState(GameManager.GameState.Level1);
		}
		
		GetComponent<NavMeshAgent>().SetDestination(target);
		GetComponent<NavMeshAgent>().speed = speed;
		// The look target takes the camera's x and z but a fixed height of 1, so the turn follows
		// the camera around rather than up and down.
		transform.LookAt(new Vector3(Camera.main.transform.position.x, 1, Camera.main.transform.position.z));
		// Counts down in seconds and stops once the value drops below zero; the last step can
		// leave it slightly negative.
		if(promiles >= 0)
		{
			promiles -= Time.deltaTime;
		}
		
		
		// Example: promiles 22 passes 20 < 22 < 25 and gives speed 4. The agent only receives this
		// value at the next frame's assignment above.
		if(promiles < 10)
		{
			speed = 1;
		}
		else if(promiles > 10 && promiles < 15)
		{
			speed = 2;
		}
		else if(promiles > 15 && promiles < 20)
		{
			speed = 3;
		}
		else if(promiles > 20 && promiles < 25)
		{
			speed = 4;
		}
		else if(promiles > 25 && promiles < 30)
		{
			speed = 5;
		}
		else if(promiles > 30 && promiles < 35)
		{
			speed = 6;
		}
		
		else if(promiles > 35 && promiles < 40)
		{
			speed = 7;
		}
		else if(promiles > 40 && promiles < 45)
		{
			speed = 8;
		}
		
		
	
		if (promiles > 100)
		{
			Debug.Log ("GAME OVER");
		}
			
		if(BeerCount > 0)
		{
			beerBottles = GameObject.FindGameObjectsWithTag("BeerBotle");
			
			// Starts larger than any expected distance; after the loop f is the nearest bottle's
			// distance and aggroBottle is that bottle.
			float f = 10000; 
			
			foreach(GameObject g in beerBottles)
			{
				if(Vector3.Distance(g.transform.position,transform.position) < f && g != null)
				{
					f = Vector3.Distance(g.transform.position,transform.position);
					aggroBottle = g;
				}
			}	
			
			// With no bottles found, f stays 10000, so the target changes only if ALKO is farther
			// away than that.
			if(Vector3.Distance(transform.position, GameObject.Find("ALKO").transform.position) > f)
			{
				target = aggroBottle.transform.position;
			}
		}
		
		else
		{
			target = GameObject.Find("ALKO").transform.position;
		}
		
		// canPlay stays false for the coroutine's 10 second wait, so only one sound coroutine runs
		// at a time.
		if (canPlay)
        {
            StartCoroutine(playSound());
        }
	}
	
	IEnumerator playSound()
    {
        canPlay = false;
        // The integer Random.Range excludes its upper bound, so every index in jammuSounds can be
        // picked.
        audio.PlayOneShot(jammuSounds[Random.Range(0, jammuSounds.Length)]);
        yield return new WaitForSeconds(10);
        canPlay = true;
    }
}
