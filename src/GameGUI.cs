/*
 * Runs the gameplay HUD: a queue of three random item sprites, a clock whose hands turn over time,
 * and a score that grows by 10 each second. Each mouse press records the leftmost sprite id in
 * currentSpriteId. Each release removes that sprite, slides the other two left and adds a new
 * weighted-random one on the right.
 */
using UnityEngine;
using System.Collections;

public class GameGUI : MonoBehaviour {
	public GameObject prefab;
	public tk2dSprite[] buttonSprites;
    public float xPosition, yPosition;

    [HideInInspector]
    public Items currentItem;
    [HideInInspector]
    public int itemId; 

    public tk2dSprite hourPointer;
    public tk2dSprite minutePointer;
    public tk2dSprite clock;

    public tk2dTextMesh score;
    public bool addScore;

    public int currentSpriteId;
    private bool change;
    public enum Items{Bear, Boose, Beer, Gymball, Police, Box, Rock, Balloon, Cat, Fox, BearTrap, Morko};
	// Use this for initialization
	
    void Awake()
    {
        prefab = (GameObject)Resources.Load("Item");
        addScore = true;
        buttonSprites = new tk2dSprite[3];
		for (int i = 0; i < buttonSprites.Length; i++) {
			buttonSprites[i] = (tk2dSprite)Instantiate(prefab.GetComponent<tk2dSprite>(),Vector3.zero,Quaternion.identity);
		}

        // The int overload of Random.Range excludes its upper bound, so the first three ids are
        // uniform over 0 to 11.
        buttonSprites[0].spriteId = Random.Range(0,12);
        buttonSprites[1].spriteId = Random.Range(0,12);
        buttonSprites[2].spriteId = Random.Range(0, 12);

        buttonSprites[0].transform.position = new Vector3(-xPosition, yPosition, 0);
        buttonSprites[1].transform.position = new Vector3(0, yPosition, 0);
        buttonSprites[2].transform.position = new Vector3(xPosition, yPosition, 0);
        GameManager.Instance.setGameState(GameManager.GameState.Gameplay);
        MusicManager.Instance.musicVolume = 1;
    }

    void Update()
    {
        if (Input.GetMouseButtonUp(0))
        {
            // The middle sprite takes the left slot and the right one takes the middle, with vec
            // keeping the old middle position. The index shift below then matches array order to
            // screen order.
            Vector3 vec = buttonSprites[1].transform.position;
            buttonSprites[1].transform.position = buttonSprites[0].transform.position;
            buttonSprites[2].transform.position = vec;
            Destroy(buttonSprites[0].gameObject);
            buttonSprites[0] = buttonSprites[1];
            buttonSprites[1] = buttonSprites[2];

            buttonSprites[2] = (tk2dSprite)Instantiate(prefab.GetComponent<tk2dSprite>(),new Vector3(xPosition,yPosition,0),Quaternion.identity);
            // Ids are drawn by ranges over 1 to 1072, so each chance is its range width over 1071.
            // Id 0 owns 300 to 600, about 28 percent; id 5 owns 1050 to 1060, under 1 percent; id
            // 11 takes everything above 1060.
            float value = Random.Range(1f, 1072f);


            if (value <= 50)
            {
                buttonSprites[2].spriteId = 8;
            }
            else if (value > 50 && value <= 100)
            {
                buttonSprites[2].spriteId = 2;
            }
            else if (value > 100 && value <= 300)
            {
                buttonSprites[2].spriteId = 6;
            }
            else if (value > 300 && value <= 600)
            {
                buttonSprites[2].spriteId = 0;
            }
            else if (value > 600 && value <= 650)
            {
                buttonSprites[2].spriteId = 7;
            }
            else if(value>650 && value <= 850)
            {
                buttonSprites[2].spriteId = 3;
            }

            else if (value > 850 && value <= 900)
            {
                buttonSprites[2].spriteId = 4;
            }
            else if (value > 900 && value <= 950)
            {
                buttonSprites[2].spriteId = 1;
            }
            else if (value > 950 && value <= 1000)
            {
                buttonSprites[2].spriteId = 10;
            }

            else if (value > 1000 && value <= 1050)
            {
                buttonSprites[2].spriteId = 9;
            }
            else if (value > 1050 && value <= 1060)
            {
                buttonSprites[2].spriteId = 5;
            }
            else
            {
                buttonSprites[2].spriteId = 11;
            }
		}
        if (Input.GetMouseButtonDown(0))
        {
            // Read on press, before the release frame replaces buttonSprites[0], so it holds the
            // sprite about to be removed.
            currentSpriteId = buttonSprites[0].spriteId;
        }

        // At 12 and 1 degrees per second the minute hand turns once in 30 seconds and the hour
        // hand once in 360, keeping a clock's 12 to 1 ratio.
        minutePointer.transform.RotateAround(clock.transform.position, -Vector3.forward, 12 * Time.deltaTime);
        hourPointer.transform.RotateAround(clock.transform.position, -Vector3.forward, 1 * Time.deltaTime);


        score.text = GameManager.Instance.PlayerScore.ToString();
        score.Commit();

        // addScore is false while a coroutine waits, so only one runs at a time and the score
        // rises 10 per second regardless of frame rate.
        if (addScore)
        {
            StartCoroutine(addScoreToPlayer());
        }
	}

    IEnumerator addScoreToPlayer()
    {
        addScore = false;
        GameManager.Instance.PlayerScore += 10f;
        yield return new WaitForSeconds(1f);
        addScore = true;
    }
}
