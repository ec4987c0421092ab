// Stand-in for 2D Toolkit's UI items, which can't be had here: only what ButtonSoundController
// calls, and a way for the engine's part to click an item.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event System.Action OnClick;

	/// <summary>
	/// The engine's part clicks the item.
	/// </summary>
	public void SimulateClick()
	{
		if (OnClick != null)
		{
			OnClick();
		}
	}
}

public class tk2dUIBaseItemControl : MonoBehaviour
{
	public tk2dUIItem uiItem;
}
