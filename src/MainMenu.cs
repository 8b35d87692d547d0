using UnityEngine;

public class MainMenu : MonoBehaviour 
{
	//Buttons we will use for change scene
	public tk2dUIItem playBtn;
	public tk2dUIItem creditsBtn;
	public tk2dUIItem quitBtn;
	public tk2dUIItem highScores;
	
	// Use this for initialization
	void Start () 
	{
		
		// Music start-up reads currentState, so it is set here before MusicManager.Instance is
		// first used.
		GameManager.Instance.currentState = GameManager.GameState.MainMenu;	//initialize the state
		MusicManager.Instance.musicVolume = 1;								//initialize the music volume to 100%
		GameManager.Instance.Lives = 3;
	}
	

	// Listening to the events when user pressing a button
	void OnEnable()
	{
	// Handlers are added on enable and removed on disable so repeated enabling does not stack
	// duplicate handlers.
	playBtn.OnClick += pressPlayBtn;
	creditsBtn.OnClick += pressCreditsBtn;
	quitBtn.OnClick += pressQuitBtn;
	highScores.OnClick += pressHighScoresBtn;
	
	}
	
	// Stop listening to the events when disabled
	void OnDisable()
	{
	playBtn.OnClick -= pressPlayBtn;
	creditsBtn.OnClick -= pressCreditsBtn;
	quitBtn.OnClick -= pressQuitBtn;
	highScores.OnClick -= pressHighScoresBtn;
	}
	
	//change state to GamePlay, scene Level1
	void pressPlayBtn()
	{
		if(playBtn)
		{
			GameManager.Instance.setGameState(GameManager.GameState.Level1);
			// Destroying the music object stops the menu theme; the next scene can create a new
			// one with its own track.
			Destroy (GameObject.Find ("Music Manager"));
		}
	}
	//change state to Credits, scene Credits
	void pressCreditsBtn()
	{
		if(creditsBtn)
		{
			GameManager.Instance.setGameState(GameManager.GameState.Credits);
			// The state is set twice in a row; only CreditLevel is left as the final state.
			GameManager.Instance.setGameState(GameManager.GameState.CreditLevel);
			
			Destroy (GameObject.Find ("Music Manager"));
		}
	}
	
	//change state to Quit
	void pressQuitBtn()
	{
		if(quitBtn)
		{
			GameManager.Instance.setGameState(GameManager.GameState.Quit);
		}
	}
	
	//Change to highscore screen
	void pressHighScoresBtn()
	{
		if(highScores)
		{
			GameManager.Instance.setGameState(GameManager.GameState.HighScores);
			Destroy (GameObject.Find ("Music Manager"));
		}
	}
}
