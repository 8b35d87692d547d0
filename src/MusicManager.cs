/*
 * Plays background music and keeps a single player across scene loads. Instance creates a "Music
 * Manager" object the first time it is read. Start copies the four theme clips from the
 * "MusicManager" resource prefab, then picks the clip and volume from GameManager's current state
 * and loops it. MainMenu reads Instance on start and destroys the "Music Manager" object when
 * leaving the menu.
 */
using UnityEngine;

[RequireComponent (typeof(AudioSource))]

public class MusicManager : MonoBehaviour {
	
	GameObject musicObject;
	
	public AudioClip mainTheme;
	public AudioClip highScoreTheme;
	public AudioClip level1Theme;
	public AudioClip creditsTheme;
	
	/// <summary>
	/// MainMenu sets this to 1; nothing in this class reads it.
	/// </summary>
	public float musicVolume;
	
	// Singleton pattern implementation
	private static MusicManager instance = null;
	public static MusicManager Instance
	{
		get
		{
			if(instance == null)
			{
				// instance is assigned only here, so Instance always returns the object it
				// created.
				instance = new GameObject("Music Manager").AddComponent<MusicManager>();
			}
			return instance;
		}
	}

	// Use this for initialization
	void Start () 
	{
		DontDestroyOnLoad(gameObject);
		
		
		// The clips are assigned on the prefab's component, and a component created by
		// AddComponent starts without them.
		musicObject = (GameObject)Resources.Load("MusicManager");
		
		mainTheme = musicObject.GetComponent<MusicManager>().mainTheme;
		highScoreTheme = musicObject.GetComponent<MusicManager>().highScoreTheme;
		level1Theme = musicObject.GetComponent<MusicManager>().level1Theme;
		creditsTheme = musicObject.GetComponent<MusicManager>().creditsTheme;
		
		// States other than these four start no music. Gameplay plays at 0.2 volume, and the rest
		// play at full volume.
		if(GameManager.Instance.currentState == GameManager.GameState.MainMenu)
		{
			audio.clip = mainTheme;
			audio.volume = 1;
			audio.loop = true;
			audio.Play();
		}
		
		if(GameManager.Instance.currentState == GameManager.GameState.Highscorelevel)
		{
			audio.clip = highScoreTheme;
			audio.volume = 1;
			audio.loop = true;
			audio.Play();
		}
		
		if(GameManager.Instance.currentState == GameManager.GameState.Gameplay)
		{
			audio.clip = level1Theme;
			audio.volume = 0.2f;
			audio.loop = true;
			audio.Play();
		}
		
		if(GameManager.Instance.currentState == GameManager.GameState.CreditLevel)
		{
			audio.clip = creditsTheme;
			audio.volume = 1;
			audio.loop = true;
			audio.Play();
		}
		
	}
	
}
