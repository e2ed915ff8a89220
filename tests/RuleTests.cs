/*
 * Checks game rules by starting scenes through Host, sending text commands, then asserting on
 * component fields, PlayerPrefs and status strings. Most tests begin with NewGame, change a field
 * directly, then watch the effect after a command or a wait.
 */
using System.Linq;
using Fundamentals;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rules, branches and error paths that the jobs rest on.
public class RuleTests : Play
{
	[Fact]
	public void BoxesFillUpToTheirCapsAndStayWhenFull()
	{
		// Each call starts a new game, sets the reserve, moves the player onto the ammo box's spot
		// and reads the reserve back.
		int Ammo(int reserve)
		{
			NewGame();
			ShootController.Instance.maxCharges = reserve;
			Run("place Player -4 1 0");
			return ShootController.Instance.maxCharges;
		}
		// A pickup adds 60 and caps at 260: 100 gives 160, and 250 gives 260 rather than 310.
		Assert.Equal((160, 260), (Ammo(100), Ammo(250)));
		// At the cap the box is not taken, so it still exists.
		Assert.Equal(260, Ammo(260));
		Assert.True(Exists("AmmoBox"));

		int Health(int hp)
		{
			NewGame();
			CharacterMainCotroll.Instance.playerHP = hp;
			Run("place Player -7 1 0");
			return CharacterMainCotroll.Instance.playerHP;
		}
		// Health adds 50 and caps at 100: 20 gives 70, and 80 gives 100.
		Assert.Equal((70, 100), (Health(20), Health(80)));
		Assert.Equal(100, Health(100));
		Assert.True(Exists("MedicalBox"));
	}

	[Fact]
	public void ReloadRefillsFullOrPartlyAndIsIgnoredWhenItCannot()
	{
		NewGame();
		var gun = ShootController.Instance;
		gun.currenChargeCount = 10;
		gun.maxCharges = 15;
		// Firing during a reload shoots nothing, so the clip stays at 10.
		Run("tap Player Reload", "tap Player OnFireDown");
		Assert.Equal(10, gun.currenChargeCount);
		// After 1.6 s all 15 reserve rounds are in the clip: 10 + 15 = 25, with 0 left.
		Run("tap Player OnFireUp", "wait 1.6");
		Assert.Equal((25, 0), (gun.currenChargeCount, gun.maxCharges));
		// isReloaded is expected to be true both with an empty reserve and with a clip already at
		// 30.
		Run("tap Player Reload");
		Assert.True(gun.isReloaded);
		gun.currenChargeCount = 30;
		gun.maxCharges = 50;
		Run("tap Player Reload");
		Assert.True(gun.isReloaded);

		// With nothing in the clip or the reserve, a shot sound is not played and a reload sound
		// is not logged.
		gun.currenChargeCount = gun.maxCharges = 0;
		Assert.DoesNotContain("sound shot", Run("tap Player OnFireDown", "wait 0.5"));
		Assert.DoesNotContain("sound reload", string.Join(" ", Debug.log));
	}

	[Fact]
	public void ShotsPassLayer13AndSparkOnWalls()
	{
		NewGame();
		var wall = Host.Find("Wall");
		Run("place Wall -5 2 0");
		// On layer 13 the shot passes the wall and the zombie drops to 75.
		wall.layer = 13;
		Run("tap Player OnFireDown", "tap Player OnFireUp");
		Assert.Equal(75, Get<DmgToZombie>("Zombie1").HP);
		// On layer 0 the wall takes the second shot: HP stays at 75 and a spark is spawned. The
		// 0.2 s wait lets the fire delay pass.
		wall.layer = 0;
		Run("wait 0.2", "tap Player OnFireDown", "tap Player OnFireUp");
		Assert.Equal(75, Get<DmgToZombie>("Zombie1").HP);
		Assert.True(Exists("Spark(Clone)"));
	}

	[Fact]
	public void RateOfFireIsSecondsBetweenShots()
	{
		NewGame();
		var type = Get<GunType>("Gun");
		// RateOfFire is the delay between shots in seconds.
		Assert.Equal(0.1f, type.RateOfFire, 5);
		type.rateOfFire = 0;
		Assert.Contains("Ammo=30", Run("tap Player OnFireDown", "wait 1"));
	}

	[Fact]
	public void ContinueNeedsASaveAndBrains()
	{
		Host.Start("mainMenu");
		// Without SavedLevel, Continue shows NoGame. With a save but 0 brains, it shows NoBrains
		// as well.
		Assert.Contains("[mainMenu] time x1 | Brains=BRAINS: 5 | shown: NoGame", Run("tap Continue CheckGame"));
		PlayerPrefs.SetString("SavedLevel", "2");
		PlayerPrefs.SetInt("brains", 0);
		Assert.Contains("[mainMenu] time x1 | Brains=BRAINS: 5 | shown: NoGame NoBrains", Run("tap Continue CheckGame"));

		NewGame();
		PlayerPrefs.SetInt("brains", 2);
		// The damage kills the player. After 4.1 s the resurrection is tried with 2 brains, and
		// the test expects HP -1, NoBrains shown and both brains kept.
		Run("tap Camera PlayerDamage 100 1", "wait 4.1");
		var s = Run("tap DeadButton Resurection");
		Assert.Contains("HP=-1", s);
		Assert.Contains("shown: NoBrains DeadPanel a1 DeadButton", s);
		Assert.Equal(2, PlayerPrefs.GetInt("brains"));
	}

	[Fact]
	public void UnknownDamageIsIgnoredAndAFallKillsOnce()
	{
		NewGame();
		// Damage type 3 is ignored: HP stays at 100 and CamAttack is not shown.
		var s = Run("tap Camera PlayerDamage 30 3");
		Assert.Contains("HP=100", s);
		Assert.DoesNotContain("CamAttack", s);
		// Moving from y -49 to -50 sets HP to 0.
		Assert.Contains("HP=0", Run("place Player 0 -49 0", "place Player 0 -50 0"));
		Run("wait 5");
		// Just one ad request is logged, so the fall is handled once.
		Assert.Single(Debug.log, l => l.StartsWith("ad asked for"));
	}

	[Fact]
	public void JoystickClampsAndItsButtonsToggle()
	{
		NewGame();
		var gui = Get<MainGUIController>("MainGUI");
		Run("press Joystick 300 400", "wait 1");
		// A press at (300, 400) gives (18, 24), a 3-4-5 direction of length 30. The knob is held
		// 100 units from the centre.
		Assert.Equal((18f, 24f), (gui.moveVector.x, gui.moveVector.z));
		Assert.Equal(100, Vector3.Distance(Vector3.zero, Host.Find("JoyBody").transform.localPosition), 0);
		Run("release Joystick", "wait 0.1");

		var start = PlayerAt;
		// Passing false sets z to 15 and moves the player about 1.5 units towards -x in one
		// second.
		Run("tap Joystick OnJoyButtonDown false", "wait 1");
		Assert.Equal(15, gui.moveVector.z);
		Assert.InRange(start.x - PlayerAt.x, 1.45f, 1.55f);
		// Pressing true while moving forward stops it (0), pressing again reverses it (-15), and
		// releasing gives 0.
		Run("tap Joystick OnJoyButtonDown true");
		Assert.Equal(0, gui.moveVector.z);
		Run("tap Joystick OnJoyButtonDown true");
		Assert.Equal(-15, gui.moveVector.z);
		Run("tap Joystick OnJoyButtonUp true");
		Assert.Equal(0, gui.moveVector.z);
	}

	[Fact]
	public void StickTextureEasesWithinItsLimit()
	{
		NewGame();
		var stick = Get<GUITexture>("Stick");
		stick.pixelInset = new Rect(500, 500, 60, 60);
		Run("wait 0.01");
		// After one 0.01 s step the knob, started far from its rest at (80, 80), sits 50 units
		// away. One second later x is back at 80.
		Assert.Equal(50, Vector2.Distance(new Vector2(80, 80), new Vector2(stick.pixelInset.x, stick.pixelInset.y)), 2);
		Run("wait 1");
		Assert.Equal(80, stick.pixelInset.x, 1);
	}

	[Fact]
	public void ButtonsScaleWithinTheirLimits()
	{
		NewGame();
		// A 2160-pixel-high screen gives Joy a size of 192, and a 200-pixel-high one gives 128.
		Assert.Contains("Joy (77.6, 77.6, 192, 192)", Run("screen 1280 2160 320"));
		Assert.Contains("Joy (58.4, 58.4, 128, 128)", Run("screen 1280 200 320"));
	}

	[Fact]
	public void ClassicLayoutMirrorsTheShootButton()
	{
		NewGame();
		var joy = Get<GUIButtonsController>("Joy");
		// The expected x values are derived from Joy's parrentPos and allScale. In the classic
		// layout the shoot button is mirrored across the 1280 width.
		float size = 60 * joy.allScale, x = joy.parrentPos.x + 100 * joy.allScale - size / 2;
		Assert.Equal(1280 - x - size, Get<GUITexture>("ShootButton").pixelInset.x, 2);
		Assert.Equal(joy.parrentPos.x + 90 * joy.allScale - size / 2, Get<GUITexture>("ReloadButton").pixelInset.x, 2);
		// With Classic off, the shoot button sits at x without mirroring, and the reload offset
		// changes from 90 to 160 scale units.
		PlayerPrefs.SetString("Classic", "False");
		Run("wait 0.01");
		Assert.Equal(x, Get<GUITexture>("ShootButton").pixelInset.x, 2);
		Assert.Equal(joy.parrentPos.x + 160 * joy.allScale - size / 2, Get<GUITexture>("ReloadButton").pixelInset.x, 2);
	}

	[Fact]
	public void InvertedToggleLoadsAndSavesTheOpposite()
	{
		Host.Start("mainMenu");
		Get<OptionsToggle>("Sound").invert = true;
		Run("show Options");
		Assert.False(Get<Toggle>("Sound").isOn);
		// With invert on, a stored true shows as off, and switching the toggle on saves "False".
		Run("set Sound true", "hide Options");
		Assert.Equal("False", PlayerPrefs.GetString("Sound"));
	}

	[Fact]
	public void ProgressorRunsBackWhenDisabled()
	{
		NewGame();
		var progressor = Get<Progressor>("DeadPanel");
		Run("show DeadPanel", "wait 1.2");
		// With the progressor disabled, progress runs back: between 0.3 and 0.7 after 0.5 s, and 0
		// after a further 0.7 s.
		progressor.enabled = false;
		Run("wait 0.5");
		Assert.InRange(progressor.progress, 0.3f, 0.7f);
		Run("wait 0.7");
		Assert.Equal(0f, progressor.progress);
	}

	[Fact]
	public void PauseHoldsTimers()
	{
		NewGame();
		// Escape pauses the game, so the shell outlasts the 2 s wait. Once unpaused, it is gone
		// within 1.1 s.
		Run("tap Player OnFireDown", "tap Player OnFireUp", "key Escape", "wait 2");
		Assert.True(Exists("Shell(Clone)"));
		Run("key Escape", "wait 1.1");
		Assert.False(Exists("Shell(Clone)"));
	}
}
