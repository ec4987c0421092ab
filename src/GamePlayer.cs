using UnityEngine;

public enum PlayerState
{
	Riding,
	Flying
}

/// <summary>
/// The rider. GamePlayerPlayerState is Flying while the glider is out.
/// </summary>
public class GamePlayer : MonoBehaviour
{
	public static PlayerState GamePlayerPlayerState = PlayerState.Riding;
}
