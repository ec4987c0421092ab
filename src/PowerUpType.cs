/// <summary>
/// Power-up kinds keyed in NMenuPlay.ActivePowerups; Helmet is the only one.
/// </summary>
public enum PowerUpType
{
	Helmet
}
