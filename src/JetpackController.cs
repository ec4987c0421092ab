/*
 * Loads a jetpack from Resources, gives its shared material the supplied texture, and mounts it
 * hidden on a bone. Show and Hide swap the jetpack with the cape, and Jump plays both flame
 * particle systems taken from the jetpack's JetpackParticles component. Setup must run before
 * Jump.
 */
using UnityEngine;

public class JetpackController : MonoBehaviour
{
	// OUTLETS
	public Transform JetpackBone;
	public Material JetpackMat;
    private ParticleSystem leftFlame, rightFlame;
	public GameObject Cape;
	
	// PRIVATE VARIABLES
	private GameObject Jetpack;
	private bool isActive = false;

	public void Setup(Transform bmxBoy, Texture tex)
    {
		// Sets the texture on the shared material; Cleanup clears it again.
		JetpackMat.mainTexture = tex;
		Jetpack = (GameObject)Object.Instantiate(Resources.Load("Powerups/Jetpack", typeof(GameObject)) as GameObject);

        if (Jetpack == null)
            Debug.LogError(" Issue loading GameObject from path: Powerups/Jetpack");

        if (Jetpack != null)
        {
            JetpackParticles jParticles = Jetpack.GetComponent<JetpackParticles>();
            leftFlame = jParticles.LeftFlame;
            rightFlame = jParticles.RightFlame;

            Jetpack.transform.parent = JetpackBone;
            // A fixed local offset and zero rotation place the jetpack relative to the bone.
            Jetpack.transform.localPosition = new Vector3(-0.037f, 0.149f, 0);
            Jetpack.transform.localRotation = Quaternion.Euler(Vector3.zero);
            Jetpack.SetActive(false);
        }
	}
	
	public void ShowJetpack()
	{
		// A repeated show does nothing, while HideJetpack has no guard and always restores the
		// cape.
		if(isActive == false)
		{
			isActive = true;
			
			if(Cape != null)
			{
				Cape.SetActive(false);
			}
			if(Jetpack != null)
			{
				Jetpack.SetActive(true);
			}
		}
	}

    public void Jump()
    {
        // Plays both flames once on each call.
        leftFlame.Play();
        rightFlame.Play();
    }
	
	public void HideJetpack()
	{
		isActive = false;
		
		if(Cape != null)
		{
			Cape.SetActive(true);
		}
		if(Jetpack != null)
		{
			Jetpack.SetActive(false);
		}
	}
	
	/// <summary>
	/// Hides the jetpack, clears the shared material's texture and destroys the loaded jetpack.
	/// </summary>
	public void Cleanup()
	{
		HideJetpack();
		JetpackMat.mainTexture = null;
		Object.Destroy(Jetpack);
		Jetpack = null;
	}
	
	public bool IsActive()
	{
		return isActive;
	}
}
