/*
 * Shows the stored high scores as ranked lines, placing each tk2dTextMesh 0.45 units below the
 * previous one, and returns to the main menu on the back button. playerHighScores needs as many
 * entries as there are stored rows, up to 10.
 */
using UnityEngine;
using System.Collections.Generic;

public class HighScores : MonoBehaviour {

	List<Scores> highscore;
	public tk2dTextMesh[] playerHighScores;
	public float Ypadding;
	public float xPosition, yPosition;
	public GameObject obj;
	public tk2dUIItem backBtn;

	// Use this for initialization
	void Awake () {
        MusicManager.Instance.musicVolume = 1;
        GameManager.Instance.setGameState(GameManager.GameState.Highscorelevel);
		highscore = HighScoreManager.Instance.getHighScore ();
		
		int i = 0;
		foreach (Scores h in highscore) {
			playerHighScores [i].text = (i + 1).ToString()+"  "+h.name + "         " + h.score;
			playerHighScores[i].Commit();
			playerHighScores[i].transform.position = new Vector3(transform.position.x+xPosition,transform.position.y+Ypadding+yPosition,0);
			Ypadding -=0.45f;
			i++;
		}

	}
	/// <summary>
	/// Subscribing in OnEnable and unsubscribing in OnDisable keeps the handler attached only while
	/// this component is active.
	/// </summary>
	void OnEnable()
    {
        backBtn.OnClick+= pressBackBtn;
    }
    void OnDisable()
    {
        backBtn.OnClick -= pressBackBtn;
    }
    private void pressBackBtn(){
        if (backBtn)
        {
            GameManager.Instance.setGameState(GameManager.GameState.MainMenu);
            Destroy(GameObject.Find("Music Manager"));
        }

    }
	

}
