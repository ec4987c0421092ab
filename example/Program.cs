// The start: does the engine's part (creates the objects a scene holds, wires their outlets, sends
// Unity's messages, advances time, clicks) and runs each job, printing what it changed.
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Kept in a static field so Click can clear and read the shared click sources between clicks,
	/// and later jobs can read the coin and helmet sounds.
	/// </summary>
	static GameAudioController audio;

	public static void Main()
	{
		// One GameObject stands for the whole scene: the four sound sources, the coin manager and
		// the menu manager all sit on it, so one SendMessage reaches them all.
		GameObject scene = new GameObject();
		audio = scene.AddComponent<GameAudioController>();
		audio.StandardUIClick = scene.AddComponent<AudioSource>();
		audio.BackUIClick = scene.AddComponent<AudioSource>();
		audio.Coin = scene.AddComponent<AudioSource>();
		audio.HelmetEquip = scene.AddComponent<AudioSource>();
		scene.AddComponent<GameCoinManager>();
		scene.AddComponent<NMenuManager>();
		// Awake is sent only after every component is added. It is where GameAudioController,
		// GameCoinManager and NMenuManager set their static instances, so a job run before this
		// line would find those statics null.
		scene.SendMessage("Awake");

		// The jobs share static state (GameData, PlayerPrefs, Mission.Progress, AnimationPauseList
		// and the sound flags), so each one sees what the earlier ones left, and reordering them
		// can change what is printed.
		AnimationSpeedJob();
		CatalogueJobs();
		ButtonSoundJob();
		CoinRingJob();
		CoinArcJob();
		HelmetJob();
		JetpackJob();
	}

	static string Speeds(Animation animation)
	{
		// The "0.##" format drops trailing zeros, so 1 prints as 1 and 0.5 as 0.5.
		return string.Join(", ", animation.states.ConvertAll(s => s.speed.ToString("0.##")));
	}

	static void AnimationSpeedJob()
	{
		System.Console.WriteLine("== Animation speed");
		// The rider's Animation gets two clip states, both at the default speed 1, before
		// AnimationSpeed is added and Start sent, so Start already sees both clips; the printed
		// count shows whether Start put the rider into AnimationPauseList.
		GameObject rider = new GameObject();
		Animation animation = rider.AddComponent<Animation>();
		animation.states.Add(new AnimationState());
		animation.states.Add(new AnimationState());
		rider.AddComponent<AnimationSpeed>();
		rider.SendMessage("Start");
		GameObject controller = new GameObject();
		controller.AddComponent<AnimationSpeedController>();
		System.Console.WriteLine("registered: " + AnimationSpeedController.AnimationPauseList.Count);

		Frame(controller, "playing", animation);
		// Each step sets the GameData statics before its frame, so that frame's Update is the
		// first to see the change.
		GameData.GameState = GameState.Pause;
		Frame(controller, "paused", animation);
		GameData.GameState = GameState.Playing;
		Frame(controller, "resumed", animation);
		// Clip 2 is stopped by hand in the same step that slow motion starts, to show whether a
		// clip at 0 stays at 0 while the other is slowed.
		animation.states[1].speed = 0f;
		GameData.UpdateTimeMultiplier = 0.5f;
		Frame(controller, "clip 2 stopped, slow motion 0.5", animation);
		// Both are put back to 1 before the tutorial steps, so those steps start from normal
		// speed.
		animation.states[1].speed = 1f;
		GameData.UpdateTimeMultiplier = 1f;
		Frame(controller, "normal speed", animation);
		GameData.TutorialSpeed = 0.5f;
		Frame(controller, "tutorial at 0.5", animation);
		GameData.GameState = GameState.Pause;
		Frame(controller, "paused in tutorial", animation);
		GameData.GameState = GameState.Playing;
		Frame(controller, "resumed", animation);
		// A second frame after resuming shows whether the tutorial speed holds from one frame to
		// the next.
		Frame(controller, "next frame", animation);
		// TutorialSpeed ends at 1 and the state at Playing, which leaves normal-speed values for
		// the jobs that follow.
		GameData.TutorialSpeed = 1f;
		Frame(controller, "tutorial at 1", animation);
		// OnDestroy is sent straight to the rider rather than through Object.Destroy, which here
		// would also mark the rider inactive.
		rider.SendMessage("OnDestroy");
		System.Console.WriteLine("after OnDestroy, registered: " + AnimationSpeedController.AnimationPauseList.Count);
	}

	/// <summary>
	/// Update goes only to the controller's own GameObject and the rider receives none, so any
	/// change in speed comes from the controller.
	/// </summary>
	static void Frame(GameObject controller, string what, Animation animation)
	{
		controller.SendMessage("Update");
		System.Console.WriteLine(what + ": clip speeds " + Speeds(animation));
	}

	static void CatalogueJobs()
	{
		System.Console.WriteLine("== Bike and rider catalogues");
		System.Console.WriteLine("bike 8: " + BikeData.GetDataForID(8).Name + "; Storm is id " + BikeData.GetDataForName("Storm").CharacterId
			+ "; price of 4: " + BikeData.GetPriceForType(4) + "; price of 42: " + BikeData.GetPriceForType(42));
		System.Console.WriteLine("bikes in order: " + string.Join(", ", System.Array.ConvertAll(BikeData.GetOrderedCharacters(), b => b.Name)));
		System.Console.WriteLine("rider 3: " + CharacterData.GetDataForID(3).Name + "; price of 3: " + CharacterData.GetPriceForType(3));
		System.Console.WriteLine("riders in order: " + string.Join(", ", System.Array.ConvertAll(CharacterData.GetOrderedCharacters(), c => c.Name)));

		// SetAsSelected is tried while the bike is locked and UnlockAndSelect after, so the two
		// lines show how they differ; Wild's state is printed to show whether it changed too.
		BikeData storm = BikeData.NinjaBike;
		storm.SetAsSelected();
		System.Console.WriteLine("Storm while locked, SetAsSelected: unlocked " + storm.IsUnlocked + ", BikeSelected " + PlayerData.BikeSelected);
		storm.UnlockAndSelect();
		// GetIntSecure undoes the XOR with the secure key's scramble, so it gives back what
		// SetIntSecure wrote, or 0 for a key never written.
		System.Console.WriteLine("Storm UnlockAndSelect: unlocked " + storm.IsUnlocked + ", equipped " + storm.IsEquipped
			+ ", saved BikeSelected " + PlayerData.GetIntSecure("BikeSelected") + "; Wild unlocked " + BikeData.CheetahBike.IsUnlocked);
		// This reads PlayerPrefs under UnlockKey as it stands. SetIntSecure writes under "S" plus
		// the hex scramble, with a scrambled value, so a value saved that way is not seen here,
		// and a key never set reads 0.
		System.Console.WriteLine("plain PlayerPrefs read of " + storm.UnlockKey + ": " + PlayerPrefs.GetInt(storm.UnlockKey));

		CharacterData amy = CharacterData.Girl;
		// Costume 2 is unlocked and selected, then costume 0's unlock and equip state is checked
		// beside it, with the saved rider and costume read back through the secure store.
		amy.UnlockAndSelect(2);
		System.Console.WriteLine("Amy UnlockAndSelect(2): SkinGirlUnlocked2 = " + PlayerData.GetIntSecure("SkinGirlUnlocked2")
			+ ", costume 0 unlocked " + amy.IsUnlocked(0) + ", equipped 2 " + amy.IsEquipped(2) + ", equipped 0 " + amy.IsEquipped(0)
			+ ", saved rider " + PlayerData.GetIntSecure("CharacterSelected") + " costume " + PlayerData.GetIntSecure("CharacterCostumeSelected"));
	}

	static void ButtonSoundJob()
	{
		System.Console.WriteLine("== Click sounds");
		// NONE is included beside the two sounding types; each type gets its own button, which is
		// clicked while enabled, after OnDisable and after OnEnable again.
		foreach (ButtonSoundController.BUTTON_TYPE type in new[] { ButtonSoundController.BUTTON_TYPE.STANDARD_BUTTON,
			ButtonSoundController.BUTTON_TYPE.BACK_BUTTON, ButtonSoundController.BUTTON_TYPE.NONE })
		{
			GameObject button = new GameObject();
			tk2dUIItem item = button.AddComponent<tk2dUIItem>();
			ButtonSoundController sound = button.AddComponent<ButtonSoundController>();
			// uiItem and ButtonType are set before OnEnable is sent, so whatever OnEnable does
			// with them sees the final values; nothing sends OnEnable when a component is added
			// here.
			sound.uiItem = item;
			sound.ButtonType = type;
			button.SendMessage("OnEnable");
			Click(item, type + " clicked");
			button.SendMessage("OnDisable");
			Click(item, type + " clicked after OnDisable");
			button.SendMessage("OnEnable");
			Click(item, type + " clicked after OnEnable");
		}
	}

	static void Click(tk2dUIItem item, string what)
	{
		// The AudioSource here keeps isPlaying true once Play has run, so both flags are cleared
		// before each click; otherwise a sound from an earlier click would still read as playing.
		audio.StandardUIClick.isPlaying = false;
		audio.BackUIClick.isPlaying = false;
		// With no OnClick handler attached, the click does nothing.
		item.SimulateClick();
		System.Console.WriteLine(what + ": standard click " + audio.StandardUIClick.isPlaying + ", back click " + audio.BackUIClick.isPlaying);
	}

	static void CoinRingJob()
	{
		System.Console.WriteLine("== Coin ring");
		GameCoinManager manager = GameCoinManager.GetInstance();
		stCell cell = new stCell();
		// The player is put in Flying, the state GamePlayer gives while the glider is out, before
		// the ring starts.
		GamePlayer.GamePlayerPlayerState = PlayerState.Flying;
		CoinCircleGenerator ring = new CoinCircleGenerator();
		ring.OnStart(cell, manager, 8, new Vector3(1, 2, 3));
		System.Console.WriteLine("after OnStart: " + cell.m_Coins.Count + " coins in the cell, first at " + cell.m_Coins[0].Position);
		// With deltaTime 0.1, the 20 frames below add up to 2 seconds of game time.
		Time.deltaTime = 0.1f;
		for (int i = 0; i < 20; i++)
		{
			ring.OnUpdate();
		}
		System.Console.WriteLine("after 20 frames: coin 0 at " + cell.m_Coins[0].Position + ", coin 2 at " + cell.m_Coins[2].Position
			+ ", local " + cell.m_Coins[2].transform.localPosition);
		// DestroyCoin clears IsActive and hides the coin's GameObject but leaves it in
		// cell.m_Coins, so the collection below meets one inactive coin.
		manager.DestroyCoin(cell.m_Coins[3], CoinDestroyReason.PLAYER_PICKUP);
		System.Console.WriteLine("coin 3 destroyed before the payout");
		// The array keeps references to the coins, so coin 0 can still be checked even if the
		// cell's list changes.
		Coin[] coins = cell.m_Coins.ToArray();
		ring.CollectAllCoins(manager);
		for (int i = 0; i < 10; i++)
		{
			ring.OnUpdate();
		}
		// CoinCount is set from CoinsCollectedOnRun by NMenuManager.UpdateCoinDisplay, so
		// comparing the two numbers shows whether the display was brought up to date.
		System.Console.WriteLine("collected, 10 frames later: coins on run " + GameData.CoinsCollectedOnRun + ", score " + GameData.ScoreOnRun
			+ ", menu shows " + NMenuManager.Manager.GetMenuPlay().CoinCount + ", HUD \"" + GameData.CoinHUDString + "\", coins left in cell "
			+ cell.m_Coins.Count + ", coin 0 active " + coins[0].IsActive + ", coin sound " + audio.Coin.isPlaying
			+ ", glider progress " + Mission.Progress[MissionType.CollectCoinsWithGlider]);
		ring.Release();
		// SpawnCoin parents each coin under the manager, so this shows whether Release handed coin
		// 0 back to it.
		System.Console.WriteLine("Release: coin 0 under the manager " + (coins[0].transform.parent == manager.transform));
	}

	static void CoinArcJob()
	{
		System.Console.WriteLine("== Coin arc");
		// The run speed is set once for both curves, and each jump type gets a fresh cell with
		// otherwise the same arguments, so any difference comes from the type.
		GameData.PlayerRunSpeed = 0.6f;
		foreach (CoinCurveGenerator.JumpType type in new[] { CoinCurveGenerator.JumpType.STANDARD, CoinCurveGenerator.JumpType.RAMP })
		{
			stCell cell = new stCell();
			CoinCurveGenerator.GenerateCurve(Vector3.zero, 10, cell, GameCoinManager.GetInstance(), 5, 10, type, false, 1);
			// TrueForAll gives true for an empty list, so this also reads true with 0 coins.
			System.Console.WriteLine(type + ": " + cell.m_Coins.Count + " coins, from curve " + cell.m_Coins.TrueForAll(c => c.FromCurve)
				+ ": " + string.Join(" ", cell.m_Coins.ConvertAll(c => c.Position.ToString())));
		}
	}

	static void HelmetJob()
	{
		System.Console.WriteLine("== Helmet");
		GameObject rider = new GameObject();
		HelmetController helmets = rider.AddComponent<HelmetController>();
		// The bone is a root transform at (0, 1.5, 0), so its world and local positions are equal
		// and the printed helmet position can be compared with it directly.
		helmets.HelmetBone = new GameObject().transform;
		helmets.HelmetBone.position = new Vector3(0, 1.5f, 0);
		helmets.HatHair = new GameObject();
		GameObject helmet = new GameObject(), magnetHelmet = new GameObject();
		// The quantity is set before Setup and before the two ShowHelmet calls, whose effect on it
		// is printed next.
		GameData.HelmetQuantity = 2;
		helmets.Setup(helmet, magnetHelmet, rider.transform);
		// Reparenting here keeps the world position, so the helmet sits at the bone only if its
		// position was set to the bone's.
		System.Console.WriteLine("Setup: helmet at " + helmet.transform.position + " under the bone " + (helmet.transform.parent == helmets.HelmetBone)
			+ ", shown " + helmet.activeSelf + ", magnet helmet shown " + magnetHelmet.activeSelf);
		// The menu is read once; the Helmet key stays in ActivePowerups from ActivatePowerup until
		// DeactivatePowerup, so the later prints show whether it is still listed.
		NMenuPlay menu = NMenuManager.Manager.GetMenuPlay();
		helmets.ShowHelmet();
		// A second call while the helmet is already on shows whether it takes another from the
		// quantity or restarts the time.
		helmets.ShowHelmet();
		System.Console.WriteLine("ShowHelmet twice: " + GameData.HelmetQuantity + " left, " + GameData.HelmetTimeRemaining + " s, menu shows helmet "
			+ menu.ActivePowerups.ContainsKey(PowerUpType.Helmet) + ", UseHelmet progress " + Mission.Progress[MissionType.UseHelmet]
			+ ", hair shown " + helmets.HatHair.activeSelf + ", helmet shown " + helmet.activeSelf + ", equip sound " + audio.HelmetEquip.isPlaying);
		helmets.UpdateHelmet(10);
		System.Console.WriteLine("UpdateHelmet(10): " + GameData.HelmetTimeRemaining + " s left");
		helmets.ShowMagnetHelmet();
		helmets.UpdateHelmet(25);
		System.Console.WriteLine("magnet on, UpdateHelmet(25): helmet shown " + helmet.activeSelf + ", menu shows helmet "
			+ menu.ActivePowerups.ContainsKey(PowerUpType.Helmet) + ", hair shown " + helmets.HatHair.activeSelf);
		helmets.HideMagnetHelmet();
		System.Console.WriteLine("HideMagnetHelmet: hair shown " + helmets.HatHair.activeSelf);
		// With no helmets left, this shows whether ShowHelmet still turns one on and lists it in
		// the menu.
		GameData.HelmetQuantity = 0;
		helmets.ShowHelmet();
		System.Console.WriteLine("ShowHelmet with 0 left: active " + helmets.IsActive() + ", menu shows helmet "
			+ menu.ActivePowerups.ContainsKey(PowerUpType.Helmet));
	}

	static void JetpackJob()
	{
		System.Console.WriteLine("== Jetpack");
		// The prefab carries its own two flame systems. Resources.Load here returns it only when
		// asked for a type it is an instance of, and null otherwise.
		GameObject prefab = new GameObject();
		JetpackParticles particles = prefab.AddComponent<JetpackParticles>();
		particles.LeftFlame = prefab.AddComponent<ParticleSystem>();
		particles.RightFlame = prefab.AddComponent<ParticleSystem>();
		Resources.Add("Powerups/Jetpack", prefab);

		GameObject rider = new GameObject();
		JetpackController jetpack = rider.AddComponent<JetpackController>();
		jetpack.JetpackBone = new GameObject().transform;
		jetpack.JetpackMat = new Material();
		jetpack.Cape = new GameObject();
		Texture texture = new Texture();
		jetpack.Setup(rider.transform, texture);
		// The first child of the bone is taken as the copy; GetChild throws if the bone has no
		// children.
		Transform copy = jetpack.JetpackBone.GetChild(0);
		// Instantiate here clones each component and points fields that held the prefab's
		// components at the copy's, so these flames are the copy's own and the prefab's stay
		// untouched.
		JetpackParticles flames = copy.GetComponent<JetpackParticles>();
		System.Console.WriteLine("Setup: material has the texture " + (jetpack.JetpackMat.mainTexture == texture) + ", a copy of the prefab "
			+ (copy.gameObject != prefab) + " under the bone at " + copy.localPosition + ", shown " + copy.gameObject.activeSelf);
		jetpack.ShowJetpack();
		System.Console.WriteLine("ShowJetpack: cape shown " + jetpack.Cape.activeSelf + ", jetpack shown " + copy.gameObject.activeSelf + ", active " + jetpack.IsActive());
		jetpack.Jump();
		// A ParticleSystem here keeps isPlaying true once Play has run, so this shows whether Jump
		// started the flames, not whether they still burn.
		System.Console.WriteLine("Jump: flames playing " + flames.LeftFlame.isPlaying + ", " + flames.RightFlame.isPlaying);
		jetpack.HideJetpack();
		System.Console.WriteLine("HideJetpack: cape shown " + jetpack.Cape.activeSelf + ", jetpack shown " + copy.gameObject.activeSelf + ", active " + jetpack.IsActive());
		jetpack.Cleanup();
		System.Console.WriteLine("Cleanup: material texture cleared " + (jetpack.JetpackMat.mainTexture == null));
	}
}
