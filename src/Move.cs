/*
 * Places items in the world at the cursor. Each physics step, the sprite id chosen in GameGUI is
 * copied onto the "Holder" object and mapped by Check to an item. Movement then keeps this object
 * on the "Plane" surface under the cursor. A mouse release that Update flagged spawns the "prefab"
 * resource at the drop point. The current item then decides what the spawned object gets: a throw
 * force, a tag, NavMeshAgent and Enemy components, a looping sound component, or a one-shot sound.
 * Beer and booze also raise Jammu's BeerCount so Jammu starts hunting bottles.
 */
using UnityEngine;
using System.Collections;

public class Move : MonoBehaviour {
	
	public AudioClip bearRoar;
	public AudioClip bottle;
	public AudioClip box;
	public AudioClip superball;
	public AudioClip cat;
	public AudioClip beartrap;
	public AudioClip morkoaani;
	
	bool start = false;
	
	bool released = false;
	
	float velocity = 0;	
	
	Vector3 startPoint;
	Vector3 lastFrameStartPoint;
	Vector3 endPoint;
	
	GameObject prefab;
	
	GameObject pieceInHand;

	public 	tk2dSprite currentItem;
	
	private GameGUI guiItem;
	
	private Vector3 direction;
	
	public GameObject jammu;

	
	void FixedUpdate () 
	{	
		// Check reads the id written just here, so the item follows guiItem.currentSpriteId and
		// not the buttonSprites value that Update writes.
		pieceInHand.GetComponent<tk2dSprite>().spriteId = guiItem.currentSpriteId;
		Check(pieceInHand.GetComponent<tk2dSprite>().spriteId);
		
		// Every listed item moves with speed 30. Only Box and Rock also change this object's
		// rigidbody mass, to 5 and 10.
		switch(guiItem.currentItem)
		{
		
		case GameGUI.Items.Bear:
			Movement(30);
			break;
			
		case GameGUI.Items.Beer:
			Movement(30);
			break;
			
		case GameGUI.Items.Boose:
			Movement(30);
			break;
			
		case GameGUI.Items.Police:
			Movement(30);
			break;
			
		case GameGUI.Items.Box:
			Movement(30);
			gameObject.rigidbody.mass = 5f;
			break;
			
		case GameGUI.Items.Rock:
			Movement(30);
			gameObject.rigidbody.mass = 10f;
			break;
			
		case GameGUI.Items.Balloon:
			Movement(30);
			break;
			
		case GameGUI.Items.Cat:
			Movement(30);
			break;
			
		case GameGUI.Items.Fox:
			Movement(30);
			break;
			
		case GameGUI.Items.BearTrap:
			Movement(30);
			break;
			
		case GameGUI.Items.Gymball:
			Movement(30); 
			break;
		
		case GameGUI.Items.Morko:
			Movement(30);
			break;
			
		default:
			Debug.Log ("Vitun kettu saatana");
			break;
		}	
	}
	
	/// <summary>
	/// speed only scales the throw force for Gymball, Rock and Box.
	/// </summary>
	void Movement(float speed)
	{
		Ray ray =  Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		
		// 4096 is a layer mask, so only colliders on the layers whose bits it sets can be hit.
		// This hover pass lifts the object 1.5 above the surface; holding the button lowers it to
		// 0.6.
		if(Physics.Raycast(ray, out hit, 200f, 4096))
		{
			if(hit.collider.tag == "Plane")
			{
				transform.position = new Vector3 (hit.point.x,hit.point.y + 1.5f, hit.point.z);
			}
		}	
		
		if(Input.GetMouseButton(0))
		{			
			if(Physics.Raycast(ray, out hit, 200f, 4096))	
			{
				if(hit.collider.tag == "Plane")
				{
					transform.position = new Vector3 (hit.point.x,hit.point.y + 0.6f, hit.point.z);

					if(start == false)
					{
						startPoint = transform.position;
						// As in JumppaPallo, this measures from the new press point to the
						// previous drop point.
						velocity = Vector3.Distance(startPoint, endPoint);
						start = true;
					}		
				}
			}
		}
		
		// released is set in Update and cleared here, so each release is handled on one physics
		// step only.
		if(released)
		{			
			released = false;
			endPoint = transform.position;
			// Example: a press at (2,0,0) after a drop at (-2,0,0) gives velocity 4; releasing at
			// (5,0,0) gives direction (-3,0,0) and, at speed 30, a force of (-360,0,0).
			direction = startPoint - endPoint;
		
			// On the release step the button is already up, so the hover branch has placed this
			// object 1.5 above the surface when the ray hit it; the spawn then sits 0.75 above
			// that surface.
			GameObject g = (GameObject) Instantiate(prefab, new Vector3(endPoint.x,endPoint.y - 0.75f, endPoint.z), Quaternion.identity );
			
			if(guiItem.currentItem == GameGUI.Items.Gymball
				|| guiItem.currentItem == GameGUI.Items.Rock
				|| guiItem.currentItem == GameGUI.Items.Box)
			{
				g.rigidbody.AddForce(direction*(velocity * speed));
				
				audio.PlayOneShot(superball);
			}
			
			g.GetComponent<tk2dSprite>().spriteId = guiItem.currentSpriteId;
			
			       
			
			if(guiItem.currentItem == GameGUI.Items.Fox
				|| guiItem.currentItem == GameGUI.Items.Police)
			{
				g.AddComponent<AudioSource>();
				g.AddComponent<SoundRandomizer>();
			}
			
			// Bear, Police and Morko become NavMesh walkers with Enemy speeds of 2, 2 and 4, and
			// each gets a tag.
			if(guiItem.currentItem == GameGUI.Items.Bear)
			{
				g.AddComponent<NavMeshAgent>();
				g.AddComponent<Enemy>();
				g.GetComponent<Enemy>().speed = 2;
				g.tag = "Bear";
				
				audio.PlayOneShot(bearRoar);
			}		
			
			if(guiItem.currentItem == GameGUI.Items.Police)
			{
				g.AddComponent<NavMeshAgent>();
				g.AddComponent<Enemy>();
				g.GetComponent<Enemy>().speed = 2;
				g.tag = "Police";
			}
			
			if(guiItem.currentItem == GameGUI.Items.Morko)
			{
				g.AddComponent<NavMeshAgent>();
				g.AddComponent<Enemy>();
				g.GetComponent<Enemy>().speed = 4;
				g.tag = "Morko";
				
				audio.PlayOneShot(morkoaani);
			}
			
			if(guiItem.currentItem == GameGUI.Items.BearTrap)
			{
				g.tag = "Rauta";
				
				audio.PlayOneShot(beartrap);
			}
			
			if(guiItem.currentItem == GameGUI.Items.Boose || guiItem.currentItem == GameGUI.Items.Beer)
			{
				g.tag = "BeerBotle";
				
				// This count is what makes Jammu search for "BeerBotle" objects.
				jammu.GetComponent<Jammu>().BeerCount ++;
				
				audio.PlayOneShot(bottle);
			}
			
			if(guiItem.currentItem == GameGUI.Items.Cat)
			{
				audio.PlayOneShot(cat);
			}
			
			if(guiItem.currentItem == GameGUI.Items.Box)
			{
				g.tag = "Box";
				audio.PlayOneShot(box);
			}
			
			start = false;
		}
		
		lastFrameStartPoint = startPoint;
	}
	
	/// <summary>
	/// Applies the last throw's direction and velocity, scaled by 2 instead of the Movement speed.
	/// </summary>
	public void force(GameObject game)
	{
		game.GetComponent<Rigidbody>().AddForce(direction*(velocity * 2));
	}
	
	/// <summary>
	/// Sprite ids not listed here leave currentItem unchanged.
	/// </summary>
	void Check(int spriteId)
	{
		
		if(spriteId == 8)
		{
			guiItem.currentItem = GameGUI.Items.Bear;
		}
		if(spriteId == 2)
		{
			guiItem.currentItem = GameGUI.Items.Boose;
		}
		if(spriteId == 6)
		{
			guiItem.currentItem = GameGUI.Items.Beer;
		}
		if(spriteId == 0)
		{
			guiItem.currentItem = GameGUI.Items.Gymball;
		}
		if(spriteId == 7)
		{
			guiItem.currentItem = GameGUI.Items.Police;
		}
		if(spriteId == 3)
		{
			guiItem.currentItem = GameGUI.Items.Box;
		}
		if(spriteId == 4)
		{
			guiItem.currentItem = GameGUI.Items.Rock;
		}
		if(spriteId == 1)
		{
			guiItem.currentItem = GameGUI.Items.Balloon;
		}
		if(spriteId == 10)
		{
			guiItem.currentItem = GameGUI.Items.Cat;
		}
		if(spriteId == 5)
		{
			guiItem.currentItem = GameGUI.Items.Fox;
		}
		if(spriteId == 9)
		{
			guiItem.currentItem = GameGUI.Items.BearTrap;
		}
		if(spriteId == 11)
		{
			guiItem.currentItem = GameGUI.Items.Morko;
		}
	}
	
	
	void Update()
	{
		pieceInHand.GetComponent<tk2dSprite>().spriteId = guiItem.buttonSprites[0].spriteId;
		
		// A release is a frame's input, so it is kept here for the next physics step to act on once.
		if(Input.GetMouseButtonUp(0))
		{
			released = true;
		}
	}
	
	// Use this for initialization
	void Start () 
	{
		guiItem = GameObject.Find("tk2dCamera").GetComponent<GameGUI>();
		
		prefab = Resources.Load("prefab") as GameObject;
		
		pieceInHand = GameObject.Find ("Holder");
		
		// Overwrites any Inspector value with the object named "Jamnu"; the BeerCount update needs
		// a Jammu component on it.
		jammu = GameObject.Find("Jamnu");
	}
	
	
	/// <summary>
	/// The velocities are cleared and the body put to sleep as soon as the coroutine starts;
	/// nothing runs after the 3 second wait.
	/// </summary>
	IEnumerator StopMove()
	{	
		jammu.rigidbody.velocity = Vector3.zero;
		jammu.rigidbody.angularVelocity = Vector3.zero;
		jammu.rigidbody.Sleep();
		
		yield return new WaitForSeconds(3);
	}
}
