/*
 * Tests the helmet and jetpack controllers on a bare rider: attaching their models to a bone,
 * showing and hiding them, what each use spends and records, and when the hair or the cape comes
 * back. Each test starts from Scene.Load, then has two helmets in stock and the helmets already
 * set up.
 */
using UnityEngine;
using Xunit;

public class PowerUpTests
{
	HelmetController helmets;
	/// <summary>
	/// Plain objects, passed to Setup as the helmet model and the magnet helmet model.
	/// </summary>
	GameObject helmet = new GameObject(), magnetHelmet = new GameObject();
	NMenuPlay menu;

	public PowerUpTests()
	{
		Scene.Load();
		GameObject rider = new GameObject();
		helmets = rider.AddComponent<HelmetController>();
		helmets.HelmetBone = new GameObject().transform;
		helmets.HelmetBone.position = new Vector3(0, 1.5f, 0);
		helmets.HatHair = new GameObject();
		GameData.HelmetQuantity = 2;
		// Setup parents both models to HelmetBone at (0, 1.5, 0) and leaves them hidden, as the
		// first test checks.
		helmets.Setup(helmet, magnetHelmet, rider.transform);
		menu = NMenuManager.Manager.GetMenuPlay();
	}

	[Fact]
	public void AHelmetIsWornForThirtySeconds()
	{
		Assert.Same(helmets.HelmetBone, magnetHelmet.transform.parent);
		Scene.AssertAt(new Vector3(0, 1.5f, 0), helmet.transform.position);
		Assert.False(helmet.activeSelf || magnetHelmet.activeSelf);

		helmets.ShowHelmet();
		Assert.Equal(1, GameData.HelmetQuantity);
		Assert.Equal(30f, menu.ActivePowerups[PowerUpType.Helmet]);
		Assert.Equal(1, Mission.Progress[MissionType.UseHelmet]);
		Assert.False(helmets.HatHair.activeSelf);
		Assert.True(helmet.activeSelf);
		Assert.True(Scene.Audio.HelmetEquip.isPlaying);

		// 10 of the 30 seconds leaves 20. The next 25 seconds run past zero, which takes the
		// helmet off, clears it from the menu and brings the hair back.
		helmets.UpdateHelmet(10);
		Assert.Equal(20f, GameData.HelmetTimeRemaining);
		helmets.UpdateHelmet(25);
		Assert.False(helmet.activeSelf);
		Assert.Empty(menu.ActivePowerups);
		Assert.True(helmets.HatHair.activeSelf);
	}

	[Fact]
	public void AHelmetIsSpentOnceWhileOnAndNoneWithoutOne()
	{
		helmets.ShowHelmet();
		// A second show while the helmet is already on spends nothing and adds no mission
		// progress.
		helmets.ShowHelmet();
		Assert.Equal(1, GameData.HelmetQuantity);
		Assert.Equal(1, Mission.Progress[MissionType.UseHelmet]);

		helmets.HideHelmet();
		GameData.HelmetQuantity = 0;
		// With no helmets in stock, showing does nothing.
		helmets.ShowHelmet();
		Assert.False(helmets.IsActive());
		Assert.Empty(menu.ActivePowerups);
	}

	[Fact]
	public void TheHairComesBackOnlyWhenNeitherHelmetIsOn()
	{
		helmets.ShowHelmet();
		helmets.ShowMagnetHelmet();
		// The helmet runs out, but the hair stays hidden because the magnet helmet is still on.
		helmets.UpdateHelmet(30);
		Assert.False(helmets.HatHair.activeSelf);
		helmets.HideMagnetHelmet();
		Assert.True(helmets.HatHair.activeSelf);

		helmets.ShowHelmet();
		helmets.ShowMagnetHelmet();
		// Hiding only the magnet helmet leaves the hair off, because the plain helmet is still on.
		helmets.HideMagnetHelmet();
		Assert.False(helmets.HatHair.activeSelf);
	}

	[Fact]
	public void AJetpackIsLoadedOntoTheBoneAndFiresOnAJump()
	{
		GameObject prefab = new GameObject();
		JetpackParticles particles = prefab.AddComponent<JetpackParticles>();
		particles.LeftFlame = prefab.AddComponent<ParticleSystem>();
		particles.RightFlame = prefab.AddComponent<ParticleSystem>();
		// Setup loads the jetpack from this Resources path and places a copy on the bone, so the
		// prefab itself never goes on the rider.
		Resources.Add("Powerups/Jetpack", prefab);
		JetpackController jetpack = new GameObject().AddComponent<JetpackController>();
		jetpack.JetpackBone = new GameObject().transform;
		jetpack.JetpackMat = new Material();
		jetpack.Cape = new GameObject();
		Texture texture = new Texture();

		jetpack.Setup(jetpack.transform, texture);
		Assert.Same(texture, jetpack.JetpackMat.mainTexture);
		GameObject copy = jetpack.JetpackBone.GetChild(0).gameObject;
		Assert.NotSame(prefab, copy);
		// The copy sits at a fixed offset on JetpackBone and starts hidden.
		Scene.AssertAt(new Vector3(-0.037f, 0.149f, 0), copy.transform.localPosition);
		Assert.False(copy.activeSelf);

		jetpack.ShowJetpack();
		Assert.False(jetpack.Cape.activeSelf);
		Assert.True(copy.activeSelf && jetpack.IsActive());
		// A jump while the jetpack is shown starts both flames on the copy, not on the prefab.
		jetpack.Jump();
		JetpackParticles flames = copy.GetComponent<JetpackParticles>();
		Assert.True(flames.LeftFlame.isPlaying && flames.RightFlame.isPlaying);

		jetpack.HideJetpack();
		Assert.True(jetpack.Cape.activeSelf);
		Assert.False(copy.activeSelf);
		// Cleanup clears the texture that Setup put on the material.
		jetpack.Cleanup();
		Assert.Null(jetpack.JetpackMat.mainTexture);
	}
}
