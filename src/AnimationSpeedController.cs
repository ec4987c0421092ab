/*
 * Each frame, compares the global game state with the state it last saw and pushes any change to
 * every registered AnimationSpeed. A pause is applied once on entry and undone once on exit. A
 * change of GameData.UpdateTimeMultiplier triggers one slow-motion pass. Otherwise, while the
 * tutorial is unfinished, tutorial or normal speed is reapplied every frame.
 */
using UnityEngine;

public class AnimationSpeedController : MonoBehaviour
{
	bool paused = false;
	/// <summary>
	/// Shared by every controller instance; AnimationSpeed adds itself in Start and removes itself
	/// in OnDestroy.
	/// </summary>
	public static System.Collections.Generic.List<AnimationSpeed> AnimationPauseList = new System.Collections.Generic.List<AnimationSpeed>();
	/// <summary>
	/// Starts at 1, so a multiplier of 1 at startup triggers no slow-motion pass.
	/// </summary>
	float currentSpeed = 1f;
	
	void Update()
	{
		if(GameData.GameState == GameState.Pause) // paused
		{
			if(!paused)
			{
				paused = true;
				for (int i = 0; i < AnimationPauseList.Count; i++) {
					AnimationPauseList[i].PauseAnimations();
				}
			}
		}
		else//playing
		{
			// The resume frame skips the multiplier check, and currentSpeed still holds the old
			// value, so a multiplier change made during the pause is applied on the following
			// frame.
			if(paused)
			{
				//fresh resume
				paused = false;
				for (int i = 0; i < AnimationPauseList.Count; i++) {
					AnimationPauseList[i].ResumeAnimations();
				}
			}
			else if(currentSpeed != GameData.UpdateTimeMultiplier)// if the timeScale changed i.e ui resume or slomo start
			{
				currentSpeed = GameData.UpdateTimeMultiplier;
				
				for(int i=0;i<AnimationPauseList.Count;i++){
					AnimationPauseList[i].SlowMoAnimations();
				}
			}
			else if(!PlayerData.CompletedTutorial)
			{
				if(GameData.TutorialSpeed != 1f)
				{
					for (int i = 0; i < AnimationPauseList.Count; i++) 
					{
						AnimationPauseList[i].UpdateTutorialSpeed();
					}
				}
				else
				{
					for (int i = 0; i < AnimationPauseList.Count; i++) 
					{
						AnimationPauseList[i].UpdateNormalSpeed();
					}
				}
			}
		}
	}
}
