/*
 * Plays random police or fox sounds from an object that Move spawns and fits with this component
 * and an AudioSource. Start copies the clips from the "SoundRandomizer" resource prefab and
 * records the item selected in GameGUI at that moment. Update then starts a coroutine that plays
 * one matching clip and waits 10 seconds before the next.
 */
using UnityEngine;
using System.Collections;

public class SoundRandomizer : MonoBehaviour {

	private GameGUI guiItem;
	
	/// <summary>
	/// A component added at runtime gets these arrays with empty slots; Start fills them.
	/// </summary>
	public AudioClip[] policeSounds = new AudioClip[4];
	public AudioClip[] foxSounds = new AudioClip[12];
	
	GameObject soundRandomizer;
	
	private GameGUI.Items currentItem;
	
	bool canPlay = true;
	
	// Use this for initialization
	void Start () 
	{
		guiItem = GameObject.Find("tk2dCamera").GetComponent<GameGUI>();
		
		// The prefab's component holds the clips set in the editor.
		soundRandomizer = (GameObject)Resources.Load("SoundRandomizer");
		
		policeSounds[0] = soundRandomizer.GetComponent<SoundRandomizer>().policeSounds[0];
		policeSounds[1] = soundRandomizer.GetComponent<SoundRandomizer>().policeSounds[1];
		policeSounds[2] = soundRandomizer.GetComponent<SoundRandomizer>().policeSounds[2];
		policeSounds[3] = soundRandomizer.GetComponent<SoundRandomizer>().policeSounds[3];
		
		foxSounds[0] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[0];
		foxSounds[1] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[1];
		foxSounds[2] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[2];
		foxSounds[3] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[3];
		foxSounds[4] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[4];
		foxSounds[5] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[5];
		foxSounds[6] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[6];
		foxSounds[7] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[7];
		foxSounds[8] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[8];
		foxSounds[9] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[9];
		foxSounds[10] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[10];
		foxSounds[11] = soundRandomizer.GetComponent<SoundRandomizer>().foxSounds[11];
		
		// Taken once, so changing the selection later does not change this object's sounds.
		currentItem = guiItem.currentItem;
	}
	
	void Update()
	{
		if (canPlay)
        {
            StartCoroutine(playSound());
        }
	}
	
	/// <summary>
	/// For any other item nothing plays, but the 10 second wait still runs.
	/// </summary>
	IEnumerator playSound()
    {
		canPlay = false;
		
		if(currentItem == GameGUI.Items.Police)
		{
        	// The integer Random.Range excludes its upper bound, so indices run 0 to 3 here and 0
        	// to 11 for the fox clips.
        	audio.PlayOneShot(policeSounds[Random.Range(0, policeSounds.Length)]);
		}
		
		if(currentItem == GameGUI.Items.Fox)
		{
			audio.PlayOneShot(foxSounds[Random.Range(0, foxSounds.Length)]);
		}
		
		yield return new WaitForSeconds(10);
		
		canPlay = true;
    }
}
