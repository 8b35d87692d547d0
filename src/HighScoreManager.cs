/*
 * Keeps a top-10 board in PlayerPrefs under keys HighScore{i}name and HighScore{i}score, with i
 * counting from 1. Awake destroys any duplicate manager, and Instance creates one on demand.
 * SaveHighScore reads the board, inserts the new entry in order and writes back at most 10 rows.
 */
using UnityEngine;
using System.Collections.Generic;

public class Scores
{
    public int score;
    public string name;
}

public class HighScoreManager : MonoBehaviour {

    private const int HighScoreBoardLength=10;

    private static HighScoreManager instance;
    private bool addScore;

    public static HighScoreManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject("HighScoreManager").AddComponent<HighScoreManager>();
            }
            return instance;
        }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        addScore = false;
        // Make this object persistent
        DontDestroyOnLoad(gameObject);
    }

    public void SaveHighScore(string name, int score)
    {
        List<Scores> highscore = new List<Scores>();

        // Reading stops at the first missing score key, so the board is read as a gap-free run
        // starting at 1.
        for (int i = 1; i <= HighScoreBoardLength && PlayerPrefs.HasKey("HighScore" + i + "score"); i++)
        {
            Scores high = new Scores();
            high.score=PlayerPrefs.GetInt("HighScore"+i +"score");
            high.name = PlayerPrefs.GetString("HighScore" + i + "name");
            highscore.Add(high);
        }

        if(highscore.Count==0)
        {
            Scores h = new Scores();
            h.name = name;
            h.score = score;
            highscore.Add(h);
        }
        else
        {
            for (int i = 1; i <= highscore.Count && i <= HighScoreBoardLength; i++)
            {
                // The strict comparison places a new score below existing equal scores. On a full
                // board, beating row 4 inserts at index 3 and the old 10th entry is not written
                // back; tying or trailing every row of a full board adds nothing.
                if (score > highscore[i-1].score)
                {
                    Scores h = new Scores();
                    h.name = name;
                    h.score = score;
                    highscore.Insert(i-1, h);
                    break;
                }
                else if(i ==highscore.Count && i<HighScoreBoardLength)
                {
                    Scores h = new Scores();
                    h.name = name;
                    h.score = score;
                    highscore.Add(h);
                    break;
                }
            }
        }
        for (int i = 1; i <= HighScoreBoardLength && i<=highscore.Count; i++)
        {
            PlayerPrefs.SetString("HighScore" + i + "name", highscore[i-1].name);
            PlayerPrefs.SetInt("HighScore" + i + "score", highscore[i-1].score);
        }
    }

    public List<Scores> getHighScore()
    {
        List<Scores> highscore = new List<Scores>();

        for (int i = 1; i <= HighScoreBoardLength && PlayerPrefs.HasKey("HighScore" + i + "score"); i++)
        {
            Scores high = new Scores();
            high.score = PlayerPrefs.GetInt("HighScore" + i + "score");
            high.name = PlayerPrefs.GetString("HighScore" + i + "name");
            highscore.Add(high);
        }

        return highscore;
    }

    public void clearHighScores()
    {
        List<Scores> highscore = getHighScore();

        // Deletes rows 1 to the current count, which are all the rows getHighScore can find.
        for (int i = 1; i <= highscore.Count; i++)
        {
            PlayerPrefs.DeleteKey("HighScore" + i + "name");
            PlayerPrefs.DeleteKey("HighScore" + i + "score");
        }
    }

    void OnApplicationQuit()
    {
        // Writes the modified PlayerPrefs to disk when the application quits.
        PlayerPrefs.Save();

    }

    public bool AddScore
    {
        get { return addScore; }
        set { addScore = value;}
    }
}
