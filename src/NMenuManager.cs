using UnityEngine;

/// <summary>
/// The scene's menu manager. Manager is the instance that Awake registered.
/// </summary>
public class NMenuManager : MonoBehaviour
{
	public static NMenuManager Manager;
	
	private NMenuPlay m_MenuPlay = new NMenuPlay();
	
	void Awake()
	{
		Manager = this;
	}
	
	public NMenuPlay GetMenuPlay()
	{
		return m_MenuPlay;
	}
	
	public void UpdateCoinDisplay()
	{
		m_MenuPlay.CoinCount = GameData.CoinsCollectedOnRun;
	}
}
