// Stand-in for 2D Toolkit (tk2dSprite, tk2dTextMesh, tk2dUIItem): only the members the game's scripts
// call. Nothing is drawn; the host prints sprite ids and shown text, and raises a button's OnClick.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public int spriteId;
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";

	/// <summary>The text as last committed.</summary>
	public string shownText { get; private set; } = "";

	public void Commit()
	{
		shownText = text;
	}
}

public class tk2dUIItem : MonoBehaviour
{
	public event System.Action OnClick;

	/// <summary>A click on the button, as the host raises it.</summary>
	public void SimulateClick()
	{
		if (OnClick != null)
		{
			OnClick();
		}
	}
}
