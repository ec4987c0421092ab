/*
 * Checks which Scene.Audio click source a ButtonSoundController plays on a simulated click for
 * each button type, and that a disabled button plays none. Button wires uiItem and ButtonType
 * before sending OnEnable by hand, since nothing sends it when a component is added here.
 */
using UnityEngine;
using Xunit;

public class ButtonSoundTests
{
	public ButtonSoundTests()
	{
		Scene.Load();
	}

	static tk2dUIItem Button(ButtonSoundController.BUTTON_TYPE type, out GameObject button)
	{
		button = new GameObject();
		ButtonSoundController sound = button.AddComponent<ButtonSoundController>();
		sound.uiItem = button.AddComponent<tk2dUIItem>();
		sound.ButtonType = type;
		button.SendMessage("OnEnable");
		return sound.uiItem;
	}

	[Fact]
	public void AStandardButtonClicksUntilDisabled()
	{
		GameObject button;
		tk2dUIItem item = Button(ButtonSoundController.BUTTON_TYPE.STANDARD_BUTTON, out button);
		item.SimulateClick();
		Assert.True(Scene.Audio.StandardUIClick.isPlaying);
		Assert.False(Scene.Audio.BackUIClick.isPlaying);

		// isPlaying stays true once Play has run, so it is cleared by hand before the click after
		// OnDisable is judged.
		Scene.Audio.StandardUIClick.isPlaying = false;
		button.SendMessage("OnDisable");
		item.SimulateClick();
		Assert.False(Scene.Audio.StandardUIClick.isPlaying);
	}

	[Fact]
	public void ABackButtonPlaysTheBackClickAndNoneStaysSilent()
	{
		GameObject button;
		Button(ButtonSoundController.BUTTON_TYPE.BACK_BUTTON, out button).SimulateClick();
		Assert.True(Scene.Audio.BackUIClick.isPlaying);
		Assert.False(Scene.Audio.StandardUIClick.isPlaying);

		Scene.Audio.BackUIClick.isPlaying = false;
		Button(ButtonSoundController.BUTTON_TYPE.NONE, out button).SimulateClick();
		Assert.False(Scene.Audio.BackUIClick.isPlaying);
		Assert.False(Scene.Audio.StandardUIClick.isPlaying);
	}
}
