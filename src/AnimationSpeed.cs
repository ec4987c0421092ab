/*
 * Keeps one record for each AnimationState on the object's Animation, so that all of them can be
 * paused, resumed, slowed or scaled together. Start fills the records and registers the component
 * in the static list that AnimationSpeedController walks every frame. OnDestroy removes it again.
 * Each record's prevSpeed is both the speed restored after a pause and the base that tutorial
 * scaling multiplies. Different methods overwrite it from different sources, so the order of calls
 * decides which value a resume brings back.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This Script is to control all the animation speeds related on an object
/// </summary>
public class AnimationSpeed : MonoBehaviour {
	/// <summary>
	/// animationPaused guards pause and resume, so a second pause does not overwrite prevSpeed with
	/// 0 and a second resume does not restore twice.
	/// </summary>
	public class InternalAnimationStates{
		public bool animationPaused = false;
		public float animationSpeed;
		public AnimationState state;
		
		public float prevSpeed;
	}

	
	public Animation m_Animation;
	public List<InternalAnimationStates> animationStates=new List<InternalAnimationStates>();
	
	
	public Animation Animation {//This is mandatory. The gameObject has to need an animation component
		get{
			if(m_Animation == null){
				// Reads the component's built-in animation property, so the Animation must sit on
				// the same GameObject; the result is cached after the first read.
				m_Animation = animation;//cache it
			}
			return m_Animation;
		}
	}
	
	
	public void Start() {
		// Only the states present when Start runs are recorded; states added later are never
		// slowed, paused or resumed.
		foreach(AnimationState state in Animation){
			InternalAnimationStates temp = new InternalAnimationStates();
			temp.state = state;
			animationStates.Add(temp);
		}
		
		AnimationSpeedController.AnimationPauseList.Add(this);
	}
	
	public void OnDestroy(){
		AnimationSpeedController.AnimationPauseList.Remove(this);
	}
	
	public void SlowMoAnimations(){
		for(int i=0;i<animationStates.Count;i++){
			// Every record, paused or not, takes the global multiplier as its prevSpeed, so a
			// later ResumeAnimations restores that multiplier; states whose speed is 0 stay
			// stopped.
			animationStates[i].prevSpeed = GameData.UpdateTimeMultiplier;
			
			if(animationStates[i].animationPaused == false && animationStates[i].state.speed != 0){
				animationStates[i].state.speed = animationStates[i].prevSpeed;
			}
			
		}
	}
	
	public void PauseAnimations(){
		
		for(int i=0;i<animationStates.Count;i++){
			if(animationStates[i].animationPaused == false){
				animationStates[i].animationPaused = true;
				// prevSpeed is captured only at normal tutorial speed. Under tutorial scaling it
				// keeps the unscaled base: with base 1 and TutorialSpeed 0.5 the live speed is
				// 0.5, prevSpeed stays 1, and resume restores 1.
				if(GameData.TutorialSpeed == 1)
				{
					animationStates[i].prevSpeed = animationStates[i].state.speed;
				}
				
				animationStates[i].state.speed = 0;
			}
			
		}
	}
	
	public void ResumeAnimations(){
		for(int i=0;i<animationStates.Count;i++){
			if(animationStates[i].animationPaused == true){
				animationStates[i].animationPaused = false;
				animationStates[i].state.speed = animationStates[i].prevSpeed;
			}
			
		}
	}
	
	public void UpdateTutorialSpeed()
	{
		for(int i=0;i<animationStates.Count;i++)
		{
			// Scales from the stored base rather than the live speed, so repeated calls do not
			// compound: prevSpeed 1 with TutorialSpeed 0.5 gives 0.5 every time.
			animationStates[i].state.speed = animationStates[i].prevSpeed * GameData.TutorialSpeed;
		}
	}
	
	public void UpdateNormalSpeed()
	{
		for(int i=0;i<animationStates.Count;i++)
		{
			// A prevSpeed of 0 means no base was captured yet, so the current speed becomes the
			// base instead of forcing the animation to 0.
			if(animationStates[i].prevSpeed != 0)
			{
				animationStates[i].state.speed = animationStates[i].prevSpeed;
			}
			else
			{
				animationStates[i].prevSpeed = animationStates[i].state.speed;
			}
		}
	}
}
