/*
 * Checks how AnimationSpeedController, given one Update per Frame call, sets the rider's two clip
 * speeds: to 0 while paused and back afterwards, scaled by TutorialSpeed and UpdateTimeMultiplier.
 * It also checks whether OnDestroy takes the rider out of AnimationPauseList. xUnit makes a new
 * instance for each test, so the constructor gives each test new GameObjects and clip states after
 * Scene.Load.
 */
using UnityEngine;
using Xunit;

public class AnimationSpeedTests
{
	GameObject controller = new GameObject();
	AnimationState first = new AnimationState(), second = new AnimationState();
	GameObject rider = new GameObject();

	public AnimationSpeedTests()
	{
		Scene.Load();
		controller.AddComponent<AnimationSpeedController>();
		Animation animation = rider.AddComponent<Animation>();
		animation.states.Add(first);
		animation.states.Add(second);
		rider.AddComponent<AnimationSpeed>();
	}

	void Frame()
	{
		controller.SendMessage("Update");
	}

	[Fact]
	public void ClipsPauseAndResumeWithTheGame()
	{
		rider.SendMessage("Start");
		Assert.Contains(rider.GetComponent<AnimationSpeed>(), AnimationSpeedController.AnimationPauseList);
		Frame();

		GameData.GameState = GameState.Pause;
		Frame();
		Frame();
		Assert.Equal(new[] { 0f, 0f }, new[] { first.speed, second.speed });

		GameData.GameState = GameState.Playing;
		Frame();
		Assert.Equal(new[] { 1f, 1f }, new[] { first.speed, second.speed });

		rider.SendMessage("OnDestroy");
		Assert.Empty(AnimationSpeedController.AnimationPauseList);
	}

	[Fact]
	public void TutorialScalesTheBaseSpeedAndSlowMotionSparesStoppedClips()
	{
		// The clips are at 2 before Start is sent, and later asserts expect that 2 back once
		// TutorialSpeed returns to 1.
		first.speed = second.speed = 2f;
		rider.SendMessage("Start");
		Frame();
		GameData.TutorialSpeed = 0.5f;
		Frame();
		Assert.Equal(1f, first.speed);

		GameData.GameState = GameState.Pause;
		Frame();
		GameData.GameState = GameState.Playing;
		Frame();
		Frame();
		Assert.Equal(1f, first.speed);

		GameData.TutorialSpeed = 1f;
		Frame();
		Assert.Equal(2f, first.speed);

		second.speed = 0f;
		GameData.UpdateTimeMultiplier = 0.5f;
		Frame();
		Assert.Equal(new[] { 0.5f, 0f }, new[] { first.speed, second.speed });
	}
}
