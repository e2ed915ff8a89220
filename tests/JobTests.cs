/*
 * Plays the game through the Play base class and checks each job of the player with one Fact. Each
 * test starts a scene with Host.Start or NewGame, drives it with Run commands such as show, set,
 * tap, press, drag, wait, place and key, and reads back the report text that Run returns. Checks
 * also go to PlayerPrefs and to live component fields fetched with Get and Host.Find. The reports
 * carry the stub engine's output: Debug.log lines such as "anim", "sound" and "particles", the
 * shown panels, and GUI's drawn textures and labels.
 */
using System.Linq;
using Fundamentals;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of shared/jobs.md, played with the start program's commands.
public class JobTests : Play
{
	[Fact]
	public void SettingsOnFirstLaunchAreWrittenAndApplied()
	{
		Host.Start("mainMenu");
		// On a first launch, Control and Volume are written as 0.5 and the three switches as True,
		// False, True.
		Assert.Equal((0.5f, 0.5f), (PlayerPrefs.GetFloat("Control"), PlayerPrefs.GetFloat("Volume")));
		Assert.Equal("True False True", string.Join(" ", new[] { "Sound", "Alternative", "Classic" }.Select(k => PlayerPrefs.GetString(k))));
		Assert.Equal(0.5f, Get<AudioSource>("Music").volume);
		Run("show Options", "set Sound false", "hide Options");
		Assert.Equal(0f, Get<AudioSource>("Music").volume);

		NewGame();
		Run("show Options", "set Control 1", "hide Options", "drag Look 80 0");
		var gui = Get<MainGUIController>("MainGUI");
		// With Control at 1, a horizontal drag of 80 makes lookVector.y 1.5 times
		// lookUpdatePosition.x.
		Assert.Equal(1.5f, gui.lookVector.y / gui.lookUpdatePosition.x, 3);
	}

	[Fact]
	public void OptionsLoadOnOpenSaveOnCloseAndSwitchTheControls()
	{
		NewGame();
		Run("show Options");
		Assert.Equal(0.5f, Get<Slider>("Volume").value);
		Assert.True(Get<Toggle>("Classic").isOn);
		var s = Run("set Volume 0.2", "set Classic false", "hide Options");
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("Volume"));
		Assert.Equal("False", PlayerPrefs.GetString("Classic"));
		// Turning Classic off swaps the control layout shown when the options close.
		Assert.Contains("shown: Controls NewControls", s);
	}

	[Fact]
	public void BrainsCounterShowsTheStoredCount()
	{
		Assert.Contains("Brains=BRAINS: 5", Host.Start("mainMenu"));
		PlayerPrefs.SetInt("brains", 3);
		// UpdateInfo rereads the count, so the label follows the 3 stored above instead of the
		// starting 5.
		Assert.Contains("Brains=BRAINS: 3", Run("tap Brains UpdateInfo"));
	}

	[Fact]
	public void NewGameStartsLevelOneWithAFullClip()
	{
		PlayerPrefs.SetInt("CurrentCharges", 7);
		PlayerPrefs.SetInt("MaxCharges", 90);
		// The leftover 7/90 is overwritten: a new game starts with 30 in the clip and 0 in
		// reserve, and stores those values.
		Assert.Contains("[1] time x1 | Brains=BRAINS: 5 HP=100 Ammo=30 Reserve=/0", NewGame());
		Assert.Equal((30, 0), (PlayerPrefs.GetInt("CurrentCharges"), PlayerPrefs.GetInt("MaxCharges")));
	}

	[Fact]
	public void ContinueSpendsABrainAndLoadsTheSavedLevel()
	{
		PlayerPrefs.SetString("SavedLevel", "2");
		PlayerPrefs.SetInt("CurrentCharges", 12);
		PlayerPrefs.SetInt("MaxCharges", 40);
		Host.Start("mainMenu");
		// Continue takes one brain (5 to 4) and restores the saved level 2 with the saved 12/40
		// ammo.
		Assert.Contains("[2] time x1 | Brains=BRAINS: 4 HP=100 Ammo=12 Reserve=/40", Run("tap Continue CheckGame"));
		Assert.Equal(4, PlayerPrefs.GetInt("brains"));
	}

	[Fact]
	public void PlayerMovesWithTheStickAndLooksWithDrags()
	{
		NewGame();
		var start = PlayerAt;
		Run("press Joystick 0 100", "wait 1");
		// Holding the stick fully forward for 1 second moves the player about 3 units.
		Assert.InRange(Vector3.Distance(start, PlayerAt), 2.9f, 3.1f);
		Assert.True(Get<Animation>("Camera").IsPlaying("CamWalk"));
		Assert.True(Get<Animation>("Gun").IsPlaying("GunForward"));
		Run("release Joystick", "wait 0.1");
		Assert.True(Get<Animation>("Camera").IsPlaying("CamIdle"));
		Assert.True(Get<Animation>("Gun").IsPlaying("GunIdle"));

		// This first drag sets a start point, so the turn measured below comes from the second
		// drag alone.
		Run("drag Look 0 0", "wait 0.3");
		float yaw = Host.Find("Player").transform.rotation.eulerAngles.y;
		Run("drag Look 80 0", "release Look", "wait 0.3");
		// A drag of 80 turns the player by 45 degrees; adding 360 and taking the remainder handles
		// the wrap past 0.
		Assert.Equal(45, (Host.Find("Player").transform.rotation.eulerAngles.y - yaw + 360) % 360, 0);
		Run("drag Look 0 -3000", "wait 0.3");
		// An upward drag of 3000 is capped at a camera pitch of 85 degrees.
		Assert.Equal(85, Host.Find("Camera").transform.localRotation.eulerAngles.x, 0);
		Assert.NotEqual(Vector3.zero, Get<GunMove>("Gun").transform.localPosition - new Vector3(0.2f, -0.2f, 0.3f));
	}

	[Fact]
	public void ShotsTakeTheGunsDamageUntilTheZombieDies()
	{
		NewGame();
		var s = Run("tap Player OnFireDown");
		// One shot leaves the zombie with 75 HP, uses one round (30 to 29) and pushes it along
		// negative x.
		Assert.Equal(75, Get<DmgToZombie>("Zombie1").HP);
		Assert.Contains("Ammo=29", s);
		foreach (var report in new[] { "particles Smoke", "anim Bolt", "sound shot vol 0.5" }) Assert.Contains(report, s);
		Assert.True(Exists("Shell(Clone)") && Exists("Blood(Clone)"));
		Assert.True(Get<Rigidbody>("Zombie1").force.x < 0);
		// The zombie is reported gone within half a second.
		Assert.Contains("gone Zombie1", Run("wait 0.5"));
	}

	[Fact]
	public void ReloadFillsTheClipFromTheReserve()
	{
		NewGame();
		ShootController.Instance.currenChargeCount = 10;
		ShootController.Instance.maxCharges = 50;
		Assert.Contains("anim Reload", Run("tap Player Reload"));
		var s = Run("wait 1.6");
		// A clip of 10 needs 20 rounds, so a reserve of 50 leaves 30; the reload is done within
		// 1.6 s and its sound plays once.
		Assert.Contains("Ammo=30 Reserve=/30", s);
		Assert.Single(Debug.log, l => l.StartsWith("sound reload"));
	}

	[Fact]
	public void SnipeZoomsAndSlowsTheLook()
	{
		NewGame();
		Assert.Contains("fov 30/30", Run("tap MainGUI SetSnipe", "wait 1"));
		Assert.Equal(0.134f, Host.Find("Gun").transform.localPosition.z, 2);
		Run("drag Look 100 0");
		// While sniping, a drag of 100 gives -100/800 × 450 × 0.3 = -16.875.
		Assert.Equal(-100 / 800f * 450 * 0.3f, Get<MainGUIController>("MainGUI").deltaLookVector.x, 3);
		Run("press Joystick 0 100", "wait 0.1");
		Assert.True(Get<Animation>("Gun").IsPlaying("GunForwardSnipe"));
		Assert.Contains("fov 60/60", Run("release Joystick", "tap MainGUI SetSnipe", "wait 1"));
	}

	[Fact]
	public void WalkingIntoBoxesPicksThemUp()
	{
		NewGame();
		// Damage first brings HP to 70, so the medical box has something to heal while the stick
		// walks the player into both boxes.
		Run("tap Camera PlayerDamage 30 1", "press Joystick 0 100");
		var s = Run("wait 2.5");
		// The ammo box raises the reserve from 0 to 60, and the medical box brings HP back to 100.
		Assert.Contains("HP=100 Ammo=30 Reserve=/60", s);
		Assert.Contains("sound ammo", s);
		Assert.Contains("sound med", s);
		Assert.False(Exists("AmmoBox") || Exists("MedicalBox"));
	}

	[Fact]
	public void DamageKillsThePlayerAndShowsTheDeadScreen()
	{
		NewGame();
		var s = Run("tap Camera PlayerDamage 30 1");
		Assert.Contains("HP=70", s);
		Assert.Contains("anim CamAttack1", s);
		Assert.Contains("drawn damage", Run("spawn Damage"));
		Run("wait 1.1");
		Assert.False(Exists("Damage(Clone)"));
		// 100 - 30 - 70 = 0, so this hit kills: the dead panel shows and the controls are hidden.
		s = Run("tap Camera PlayerDamage 70 2");
		Assert.Contains("shown: DeadPanel", s);
		Assert.DoesNotContain("Controls", s);
		// The ad is asked for between 3.9 and 4.1 s after death, together with the dead button.
		Assert.DoesNotContain("ad asked for", Run("wait 3.9"));
		s = Run("wait 0.2");
		Assert.Contains("ad asked for", s);
		Assert.Contains("DeadButton", s);

		NewGame();
		Assert.Contains("shown: Controls ClassicControls DeadPanel", Run("tap Camera Play"));
		// After Play, no ad follows, even after 4.5 s.
		Assert.DoesNotContain("ad asked for", Run("wait 4.5"));
	}

	[Fact]
	public void ResurrectionCostsThreeBrains()
	{
		NewGame();
		ShootController.Instance.currenChargeCount = 3;
		Run("tap Camera PlayerDamage 100 1", "wait 4.1");
		var s = Run("tap DeadButton Resurection");
		// With 3 in the clip, resurrecting costs 3 brains (5 to 2) and sets the ammo to 30/30.
		Assert.Contains("Brains=BRAINS: 2 HP=100 Ammo=30 Reserve=/30", s);
		Assert.Contains("shown: Controls ClassicControls", s);
		Assert.DoesNotContain("DeadPanel", s);
	}

	[Fact]
	public void SwitchLevelSavesTheAmmoAndLoadsTheNextLevel()
	{
		NewGame();
		ShootController.Instance.currenChargeCount = 20;
		ShootController.Instance.maxCharges = 40;
		var s = Run("place Player -24 1 0");
		// Reaching x = -24 on level 1 loads level 2 with the 20/40 ammo carried over, saves "2"
		// and asks for an ad.
		Assert.Contains("[2] time x1 | Brains=BRAINS: 5 HP=100 Ammo=20 Reserve=/40", s);
		Assert.Contains("ad asked for", s);
		Assert.Equal("2", PlayerPrefs.GetString("SavedLevel"));
	}

	[Fact]
	public void EndLevelFadesOutThenLoadsTheEnd()
	{
		NewGame();
		Assert.Contains("Mask a0.98", Run("place Player -24 1 0"));
		// The trailing space keeps "a0" from matching "a0.98".
		Assert.Contains("Mask a0 ", Run("wait 1"));
		Assert.Contains("[2]", Run("place Player -24 1 0", "wait 0.5"));
		// On level 2 the same spot fades out, so End loads only between 0.5 and 1.1 s later.
		Assert.Contains("[End]", Run("wait 0.6"));
		Assert.Equal("End", PlayerPrefs.GetString("SavedLevel"));
	}

	[Fact]
	public void PauseMenuStopsTheGame()
	{
		NewGame();
		Assert.Contains("[1] time x0", Run("key Escape"));
		var at = PlayerAt;
		Assert.Contains("Menu", Run("press Joystick 0 100", "wait 1"));
		// While paused, the stick does not move the player.
		Assert.Equal(at, PlayerAt);
		Assert.DoesNotContain("Menu", Run("key Menu"));
		Assert.Contains("time x0", Run("show MenuButton", "tap MenuButton OpenMenu"));
	}

	[Fact]
	public void LeavingAndLinks()
	{
		Host.Start("mainMenu");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=LorraFen", Run("tap MoreGames OpenMoreGames"));
		Assert.DoesNotContain("anim baner", Run("wait 2.9"));
		// The banner starts between 2.9 and 3.1 s after the scene starts.
		Assert.Contains("anim baner", Run("wait 0.2"));
		var baner = Get<Animation>("Baner")["baner"];
		Run("wait 0.5", "tap Baner Hide");
		// Hide plays the banner backwards at speed -1; Animation.Tick stops it once its time falls
		// to 0, which happens within the next 0.6 s.
		Assert.Equal((-1f, true), (baner.speed, Get<Animation>("Baner").IsPlaying("baner")));
		Run("wait 0.6");
		Assert.False(Get<Animation>("Baner").IsPlaying("baner"));
		Assert.Contains("open https://twitter.com/example_studio", Run("tap Baner OnDown"));
		Assert.Contains("quit", Run("tap Exit DoExit"));
		// Quitting clears Application.isPlaying.
		Assert.False(Application.isPlaying);

		NewGame();
		var s = Run("key Escape", "tap ToMainMenu MainMenu");
		Assert.Contains("[mainMenu]", s);
		Assert.Contains("ad asked for", s);
	}

	[Fact]
	public void AnalyticsLogsScreens()
	{
		Assert.Contains("analytics screen mainMenu", Host.Start("mainMenu"));
		Assert.Contains("warning: Google analitics not initialized!", Run("tap NewGame CheckGame"));
		Assert.Contains("analytics screen Ended", Host.Start("End"));
		// The End screen is logged on the first start only, not on the second.
		Assert.DoesNotContain("analytics", Host.Start("End"));
	}

	[Fact]
	public void ScreenLayoutFollowsTheScreen()
	{
		Host.Start("mainMenu");
		Run("screen 1920 1080 320", "tap NewGame CheckGame");
		var s = Run("screen 1920 1080 320");
		// A 32 by 32 crosshair centred on 1920 by 1080 starts at ((1920 - 32) / 2, (1080 - 32) /
		// 2) = (944, 524).
		Assert.Contains("Crosshair (944, 524, 32, 32)", s);
		Assert.Contains("Mask (0, 0, 1920, 1080)", s);
		// 0.8 + 760 × 0.3 / 1180 ≈ 0.9932.
		Assert.Equal(0.8f + 760 * 0.3f / 1180, Get<GUIButtonsController>("Joy").allScale, 4);
		UnityEngine.SceneManagement.SceneManager.LoadScene("mainMenu");
		s = Run("wait 0.1", "screen 1920 1080 320");
		// The 2160-wide background is centred, so it starts at (1920 - 2160) / 2 = -120.
		Assert.Contains("Background (-120, 0, 2160, 1080)", s);
		Assert.Contains("canvas 2560x1536", s);
		Run("screen 1920 1080 0");
		UnityEngine.SceneManagement.SceneManager.LoadScene("mainMenu");
		// A dpi of 0 gives an 800 by 480 canvas, where 320 gave 2560 by 1536.
		Assert.Contains("canvas 800x480", Run("wait 0.1", "screen 1920 1080 0"));
	}

	[Fact]
	public void FpsCounterShowsTheAverageRate()
	{
		Host.Start("mainMenu");
		Assert.Contains("label 60", Run("wait 1.1"));
	}

	[Fact]
	public void SoundsAndLooks()
	{
		Host.Start("mainMenu");
		Assert.DoesNotContain("sound music", Run("wait 1.1"));
		// The menu music starts between 1.1 and 1.3 s.
		Assert.Contains("sound music vol 0.5", Run("wait 0.2"));

		NewGame();
		Assert.Contains("sound step", Run("tap Player StepSound"));
		// Each step plays at a pitch between 0.8 and 1.05.
		Assert.InRange(Get<AudioSource>("Player").pitch, 0.8f, 1.05f);
		var played = Enumerable.Range(0, 12).Select(_ => Run("spawn Blood").Split(" | ").Single(r => r.StartsWith("sound blood"))).ToList();
		Assert.Contains("sound blood0 vol 1", played);
		// Pairing the list with itself shifted by one checks that no blood sound repeats the
		// previous one.
		Assert.All(played.Skip(1).Zip(played), p => Assert.NotEqual(p.First, p.Second));
		Assert.Contains(Get<Renderer>("Wall").material.mainTexture.name, new[] { "brick", "stone", "moss" });
	}

	[Fact]
	public void ProgressorRunsFromStartToEnd()
	{
		NewGame();
		var progressor = Get<Progressor>("DeadPanel");
		int starts = 0, completes = 0;
		progressor.onStartEvent.AddListener(() => starts++);
		progressor.onCompleteEvent.AddListener(() => completes++);
		Run("show DeadPanel", "wait 0.5");
		// Half a second in, progress is between 0.3 and 0.7, and only the start event has fired.
		Assert.InRange(progressor.progress, 0.3f, 0.7f);
		Assert.Equal((1, 0), (starts, completes));
		Assert.Contains("DeadPanel a1", Run("wait 0.7"));
		// By 1.2 s, progress is 1 and the complete event has fired once.
		Assert.Equal((1f, 1), (progressor.progress, completes));
	}

	[Fact]
	public void EffectsGoAfterTheirTime()
	{
		NewGame();
		Run("tap Player OnFireDown", "tap Player OnFireUp");
		var shell = Host.Find("Shell(Clone)").transform;
		var (at, spin) = (shell.position, shell.GetChild(0).localRotation);
		Run("wait 0.5");
		Assert.True(Vector3.Distance(at, shell.position) > 0.1f);
		// Half a second in, the shell has moved and its child has spun; it is gone by 1.1 s.
		Assert.NotEqual(spin, shell.GetChild(0).localRotation);
		Run("wait 0.6");
		Assert.False(Exists("Shell(Clone)"));

		Assert.Contains("Flame", Run("show Flame"));
		Assert.DoesNotContain("Flame", Run("wait 0.1"));
		// The flame hides itself within 0.1 s and can be shown again.
		Assert.Contains("Flame", Run("show Flame"));
	}
}
