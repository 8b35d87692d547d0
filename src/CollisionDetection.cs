/*
 * Resolves contacts between this object and others by their tags. On touching an object tagged
 * Jammu it stops and applies an effect by its own tag: a BeerBotle changes the Jammu component on
 * the object named Jamnu, and Rauta, Bear or Morko costs a life and reloads the level. It then
 * calls Move.force on the object named Holder and destroys itself. Box and Rock objects destroy
 * themselves together with any Bear, Police, Beer or Booze they hit, and a Bear does the same with
 * Rauta.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision col)
    {
      
        if (col.gameObject.tag == "Jammu")
        {
            rigidbody.velocity = Vector3.zero;
            rigidbody.angularVelocity = Vector3.zero;
            rigidbody.Sleep();


            if (gameObject.tag == "BeerBotle")
            {
                GameObject.Find("Jamnu").GetComponent<Jammu>().BeerCount--;
                GameObject.Find("Jamnu").GetComponent<Jammu>().promiles += 15;
            }
            if (gameObject.tag == "Rauta" || gameObject.tag=="Bear" || gameObject.tag== "Morko")
            {
                GameManager.Instance.Lives--;
                // Level1 loads the MainLevel1 scene, so the level restarts with one life fewer;
                // GameManager returns to the menu once lives reach zero.
                GameManager.Instance.setGameState(GameManager.GameState.Level1);

            }
            GameObject.Find("Holder").GetComponent<Move>().force(col.gameObject);
 
            // Destroy is deferred to the end of the frame, so the tag check after it still reads
            // this object's tag, and a Rock also removes the Jammu-tagged object.
            Destroy(gameObject);

            if (gameObject.tag == "Rock")
            {
                Destroy(col.gameObject);
            }


        }
        if (gameObject.tag == "Bear" && col.gameObject.tag=="Rauta")
        {
            Destroy(gameObject);
            Destroy(col.gameObject);
        }
       

        if (col.gameObject.tag == "Bear")
        {
            if (gameObject.tag == "Box")
            {
                Destroy(col.gameObject);
                Destroy(gameObject);
            }
            if (gameObject.tag == "Rock")
            {
                Destroy(col.gameObject);
                Destroy(gameObject);
            }

        }

        if (col.gameObject.tag == "Police")
        {
            if (gameObject.tag == "Box")
            {
                Destroy(col.gameObject);
                Destroy(gameObject);
            }
            if (gameObject.tag == "Rock")
            {
                Destroy(col.gameObject);
                Destroy(gameObject);
            }

        }

        if (col.gameObject.tag == "Beer")
        {
            if (gameObject.tag == "Box")
            {
                Destroy(col.gameObject);
                Destroy(gameObject);
            }
            if (gameObject.tag == "Rock")
            {
                Destroy(col.gameObject);
                Destroy(gameObject);
            }

        }
        if (col.gameObject.tag == "Booze")
        {
            if (gameObject.tag == "Box")
            {
                Destroy(col.gameObject);
                Destroy(gameObject);
            }
            if (gameObject.tag == "Rock")
            {
                Destroy(col.gameObject);
                Destroy(gameObject);
            }

        }
    }
}
