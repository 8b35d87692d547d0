using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the host in a clean world, in a folder of its own (for PlayerPrefs.txt), and reads
/// what the game prints.
/// </summary>
public abstract class HostTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly string folder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
	protected readonly StringWriter output = new StringWriter();

	protected HostTest()
	{
		Directory.CreateDirectory(folder);
		Directory.SetCurrentDirectory(folder);
		Console.SetOut(output);
		Host.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.SetCurrentDirectory(Path.GetTempPath());
		Directory.Delete(folder, true);
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Run(command);
		}
	}

	protected int Count(string text)
	{
		return output.ToString().Split(text).Length - 1;
	}

	protected static T Field<T>(object o, string name)
	{
		return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
	}

	protected static GameObject Find(string name)
	{
		return GameObject.Find(name);
	}

	protected static GameGUI Gui { get { return Find("tk2dCamera").GetComponent<GameGUI>(); } }

	protected static Jammu Jammu { get { return Find("Jamnu").GetComponent<Jammu>(); } }

	/// <summary>
	/// Puts the sprite first in the queue and drops its item at the mouse, as a player would; the item comes
	/// at the physics step after the release. Null where it is gone by the end of that frame.
	/// </summary>
	protected static GameObject Drop(int spriteId, int x, int z)
	{
		Gui.buttonSprites[0].spriteId = spriteId;
		GameObject[] before = Engine.Objects.ToArray();
		Run("mouse " + x + " " + z, "press", "release", "wait 0.02");
		return Engine.Objects.Except(before).FirstOrDefault(g => g.name == "prefab(Clone)");
	}
}
