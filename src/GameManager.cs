/*
 * Holds lives, score and the current game state in one persistent object and loads the scene for
 * each state. Instance creates the object on first use, and Start sets three lives and keeps it
 * across scene loads. Update sends the game to the main menu when lives run out or, in
 * CreditLevel, on any key.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
   
    // Singleton
    private static GameManager instance = null;
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("Game Manager").AddComponent<GameManager>();
            }
            return instance;
        }
    }

    // Game States
    public enum GameState { MainMenu, Gameplay, Credits, HighScores, Level1, Quit, Highscorelevel, CreditLevel}

    private int lives;

    private float playerScore;

    // Current state of game
    public GameState currentState;

    public void setGameState(GameState state)
    {
        currentState = state;

        // Gameplay and Highscorelevel only record the state, and CreditLevel has no case here, so
        // those leave the current scene loaded.
        switch (currentState)
        {
            case GameState.Credits:
                Application.LoadLevel("Credits");
                break;
            case GameState.Gameplay:
                break;
            case GameState.HighScores:
                Application.LoadLevel("HighScores");
                break;
            case GameState.Level1:
                Application.LoadLevel("MainLevel1");
                break;
            case GameState.MainMenu:
                Application.LoadLevel("MainMenu");
                break;
            case GameState.Quit:
                Application.Quit();
                break;
            case GameState.Highscorelevel:
                break;

        }
    }
    void Start()
    {
        lives = 3;
        DontDestroyOnLoad(gameObject);
    }

    void Update()
    {
        if (lives <= 0)
        {
            setGameState(GameState.MainMenu);
            Destroy(GameObject.Find("Music Manager"));
        }

        // In the credits level this check runs every frame: any key leaves, and until then the
        // music volume is held at 1.
        if (Input.anyKey && currentState == GameState.CreditLevel)
        {
            setGameState(GameState.MainMenu);
            Destroy(GameObject.Find("Music Manager"));
        }
        if (currentState == GameState.CreditLevel)
        {
            MusicManager.Instance.musicVolume = 1;
        }
    }

    public float PlayerScore
    {
        get { return playerScore; }
        set { playerScore = value; }
    }

    public int Lives
    {
        get { return lives; }
        set { lives = value; }
    }
}
