/*
 * Attaches two helmet models to a head bone and switches them against the hat and hair object. The
 * plain helmet is a timed power-up: ShowHelmet uses one from GameData.HelmetQuantity and sets a 30
 * s timer that UpdateHelmet counts down. The magnet helmet is shown and hidden only by outside
 * calls. HatHair comes back only when neither helmet is active. Setup must run before any other
 * call.
 */
using UnityEngine;

public class HelmetController : MonoBehaviour 
{
	// OUTLETS
	public Transform HelmetBone;
	public GameObject HatHair;
	
	// PRIVATE
	private GameObject Helmet, MagnetHelmet;
	private bool isActive = false, isMagnetActive = false;
	
	// HELPER FUNCTIONS
	public void Setup(GameObject Helmet, GameObject MagnetHelmet, Transform bmxBoy)
	{
        GameData.CanUseHelmet = true;
        
		this.Helmet = Helmet;
		this.MagnetHelmet = MagnetHelmet;
		
		Helmet.transform.parent = HelmetBone;
		Helmet.transform.localPosition = Vector3.zero;
		
		MagnetHelmet.transform.parent = HelmetBone;
		MagnetHelmet.transform.localPosition = Vector3.zero;
		
		this.Helmet.SetActive(false);
		this.MagnetHelmet.SetActive(false);
	}
	
	public void ShowHelmet()
	{
		if(GameData.HelmetQuantity > 0 && !isActive && GameData.CanUseHelmet)
		{
			GameData.HelmetQuantity --;
			// Counted down only by UpdateHelmet, using the dT its caller passes.
			GameData.HelmetTimeRemaining = 30f;
            NMenuManager.Manager.GetMenuPlay().ActivatePowerup(PowerUpType.Helmet, GameData.HelmetTimeRemaining);
			Mission.AddProgressToMissions(MissionType.UseHelmet, 1);
			isActive = true;
			
			if(HatHair != null)
			{
				HatHair.SetActive(false);
			}
			
			if(Helmet != null)
			{
				Helmet.SetActive(true);
			}
			
			GameAudioController.PlayHelmetEquip();
		}
		else if(GameData.HelmetQuantity <= 0 && !isActive && GameData.CanUseHelmet)
		{
            NMenuManager.Manager.GetMenuPlay().ActivatePowerup(PowerUpType.Helmet, GameData.HelmetTimeRemaining);
            NMenuManager.Manager.GetMenuPlay().DeactivatePowerup(PowerUpType.Helmet);
		}
	}
	
	public void ShowMagnetHelmet()
	{
		isMagnetActive = true;
		
		if(MagnetHelmet != null)
		{
			MagnetHelmet.SetActive(true);
		}

		if(HatHair != null)
		{
			HatHair.SetActive(false);
		}
	}
	
	public void HideMagnetHelmet()
	{
		isMagnetActive = false;
		
		if(MagnetHelmet != null)
		{
			MagnetHelmet.SetActive(false);
		}
		
		// Stays hidden while the plain helmet is still on.
		if(HatHair != null && !isActive)
		{
			HatHair.SetActive(true);
		}
	}
	
	public void UpdateHelmet(float dT)
	{
		// Ticks only while time remains, so HideHelmet runs once, on the frame the timer crosses
		// zero: 0.01 left with dT 0.016 ends at -0.006 and hides.
		if(GameData.HelmetTimeRemaining > 0f)
		{
			GameData.HelmetTimeRemaining -= dT;
			
			if(GameData.HelmetTimeRemaining <= 0f)
			{
				HideHelmet();
			}
		}
	}
	
	public void HideHelmet() 
	{
        NMenuManager.Manager.GetMenuPlay().DeactivatePowerup(PowerUpType.Helmet);
        isActive = false;
		
		// Stays hidden while the magnet helmet is still on.
		if(HatHair != null && !isMagnetActive)
		{
			HatHair.SetActive(true);
		}
		
		if(Helmet != null)
		{
			Helmet.SetActive(false);
		}
	}
	
	public bool IsActive()
	{
		return isActive;
	}
	
	public bool IsMagnetActive()
	{
		return isMagnetActive;
	}
}
