// The host: does Unity's part. It registers the scenes and prefabs, loads MainMenu, then runs frames on
// the commands it reads, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using UnityEngine;

public static class Host
{
	public static int Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Run(line))
		{
		}
		return 0;
	}

	/// <summary>A clean world at the main menu.</summary>
	public static void Start()
	{
		Engine.Reset();
		Scenes.Register();
		Engine.Load("MainMenu");
	}

	/// <summary>Carries out one command; false once the game has quit.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.Length == 0 ? "" : words[0])
		{
			case "mouse":
				Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
				break;
			case "press":
			case "release":
				Input.SetMouseButton(words[0] == "press");
				break;
			case "key":
				Input.PressKey();
				break;
			case "click":
				GameObject button = GameObject.Find(words[1]);
				if (button == null || button.GetComponent<tk2dUIItem>() == null)
				{
					Console.WriteLine("no button " + words[1]);
					return true;
				}
				button.GetComponent<tk2dUIItem>().SimulateClick();
				break;
			case "wait":
				for (int i = (int)Math.Round(Number(words[1]) / Time.deltaTime); i > 1 && !Engine.Quitting; i--)
				{
					Engine.Frame();
				}
				break;
			case "show":
				Show();
				return true;
			default:
				Console.WriteLine("commands: mouse X Z, press, release, key, click NAME, wait SECONDS, show");
				return true;
		}
		if (!Engine.Quitting)
		{
			Engine.Frame();
		}
		return !Engine.Quitting;
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Show()
	{
		GameObject manager = GameObject.Find("Game Manager");
		GameManager game = manager == null ? null : manager.GetComponent<GameManager>();
		Console.WriteLine("level " + Application.loadedLevelName + (game == null ? "" : ", state " + game.currentState + ", lives " + game.Lives + ", score " + game.PlayerScore));
		foreach (GameObject g in Engine.Objects)
		{
			string line = "  " + g.name + " [" + g.tag + "] " + g.transform.position;
			if (g.transform.eulerAngles.magnitude > 0.01f)
			{
				line += " rotated " + g.transform.eulerAngles;
			}
			if (g.GetComponent<tk2dSprite>() != null)
			{
				line += " sprite " + g.GetComponent<tk2dSprite>().spriteId;
			}
			if (g.GetComponent<tk2dTextMesh>() != null)
			{
				line += " text \"" + g.GetComponent<tk2dTextMesh>().shownText + "\"";
			}
			Console.WriteLine(line);
		}
	}
}
