/*
 * Holds the left and right flame particle systems that JetpackController reads from the loaded
 * jetpack.
 */
using UnityEngine;

public class JetpackParticles : MonoBehaviour
{
    public ParticleSystem LeftFlame;
    public ParticleSystem RightFlame;
}
