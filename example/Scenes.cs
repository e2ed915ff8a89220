// The start's scenes: what the engine's scene files would hold, built from the game's own classes
// on the stand-in of stubs/. Art is blank: textures with a size, clips with a name and a length.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
	// The panels and effects whose showing the host prints, the prefabs that "spawn" makes, and the
	// listeners of the buttons that close a panel.
	public static readonly string[] watched = { "Options", "NoGame", "NoBrains", "Controls", "ClassicControls", "NewControls", "DeadPanel", "DeadButton", "Menu", "MenuButton", "Flame", "Mask" };
	public static readonly Dictionary<string, Transform> prefabs = new Dictionary<string, Transform>();
	public static readonly Dictionary<string, UnityEvent> onHide = new Dictionary<string, UnityEvent>();

	public static void Register()
	{
		SceneManager.Register("mainMenu", MainMenu);
		SceneManager.Register("1", () => Level(false));
		SceneManager.Register("2", () => Level(true));
		SceneManager.Register("End", End);
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var o = new GameObject(name);
		if (parent != null) o.transform.parent = parent.transform;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	static GameObject Hidden(string name, GameObject parent = null)
	{
		var o = Obj(name, parent);
		o.SetActive(false);
		return o;
	}

	static Animation Anim(GameObject o, float length, params string[] clips)
	{
		var a = o.AddComponent<Animation>();
		foreach (var c in clips) a.AddClip(c, length);
		return a;
	}

	static GUITexture Picture(GameObject o, int width, int height, Rect inset = default)
	{
		var t = o.AddComponent<GUITexture>();
		t.texture = new Texture(o.name, width, height);
		t.pixelInset = inset;
		return t;
	}

	static Text Label(string name, GameObject parent = null) => Obj(name, parent).AddComponent<Text>();

	static Collider Box(GameObject o, float x, float y, float z, bool trigger = false)
	{
		var c = o.AddComponent<Collider>();
		c.size = new Vector3(x, y, z);
		c.isTrigger = trigger;
		return c;
	}

	// Settings, the options panel that its closing applies, brains and the FPS counter: in every playable scene.
	static void Common()
	{
		var settings = Obj("Settings").AddComponent<LoadSettings>();
		var panel = Hidden("Options");
		var options = panel.AddComponent<Options>();
		foreach (var key in new[] { "Volume", "Control" })
		{
			var o = Obj(key, panel);
			o.AddComponent<Slider>();
			o.AddComponent<OptionsSlider>().optionKey = key;
		}
		foreach (var key in new[] { "Sound", "Classic" })
		{
			var o = Obj(key, panel);
			o.AddComponent<Toggle>();
			o.AddComponent<OptionsToggle>().optionKey = key;
		}
		onHide["Options"] = new UnityEvent();
		onHide["Options"].AddListener(options.OnUpdate);
		onHide["Options"].AddListener(settings.UpdateSettings);
		var brains = Obj("Brains");
		brains.AddComponent<Brains>().text = brains.AddComponent<Text>();
		Obj("FPS").AddComponent<FPS>().time = 1;
	}

	static void MainMenu()
	{
		Common();
		var noGame = Hidden("NoGame");
		var noBrains = Hidden("NoBrains");
		var newGame = Obj("NewGame").AddComponent<NewGame>();
		newGame.onNewGame.AddListener(newGame.StartNewGame);
		var cont = Obj("Continue").AddComponent<ContinueGame>();
		cont.onGameExist.AddListener(cont.LoadGame);
		cont.onGameDoesntExist.AddListener(() => noGame.SetActive(true));
		cont.onNotEnoughtBrains.AddListener(() => noBrains.SetActive(true));
		Obj("Exit").AddComponent<Exit>();
		Obj("MoreGames").AddComponent<MoreGames>();
		var baner = Obj("Baner");
		Anim(baner, 0.5f, "baner");
		baner.AddComponent<BanerController>();
		var analytics = Obj("Analytics");
		analytics.AddComponent<GoogleAnalyticsV3>();
		analytics.AddComponent<GoogleAnalitycsHandler>();
		var background = Obj("Background");
		Picture(background, 1024, 512);
		background.AddComponent<BackgroundController>();
		var music = Obj("Music");
		music.AddComponent<AudioSource>().clip = new AudioClip("music", 60);
		music.AddComponent<BackGroundSound>();
		var canvas = Obj("Canvas");
		var scaler = canvas.AddComponent<CanvasScaler>();
		scaler.referenceResolution = new Vector2(800, 480);
		canvas.AddComponent<GUIDPIScaller>().scaller = scaler;
	}

	static Transform Prefab(string name, float life = 0)
	{
		var o = Obj(name);
		if (life > 0) o.AddComponent<TimeLive>().timeToLive = life;
		Engine.Asset(o);
		return prefabs[name] = o.transform;
	}

	static void Level(bool last)
	{
		Common();
		Obj("Analytics").AddComponent<GoogleAnalitycsHandler>();
		var hp = Label("HP");
		var ammo = Label("Ammo");
		var reserve = Label("Reserve");

		var blood = Prefab("Blood", 0.5f);
		blood.gameObject.AddComponent<AudioSource>();
		blood.gameObject.AddComponent<RandomSound>().sounds = new[] { new AudioClip("blood0", 0.3f), new AudioClip("blood1", 0.3f), new AudioClip("blood2", 0.3f) };
		var shell = Prefab("Shell", 1);
		var flight = shell.gameObject.AddComponent<ShellController>();
		flight.mesh = Obj("ShellMesh", shell.gameObject).transform;
		flight.power = 50;
		flight.random = 1;
		var damage = Prefab("Damage").gameObject.AddComponent<PlayerDamageTextureController>();
		damage.tex = new Texture("damage", 256, 256);
		damage.scaleX = damage.scaleY = 100;
		damage.randScale = 1.5f;
		damage.randPosX = damage.randPosY = 0.2f;
		damage.randRotation = 30;
		damage.timeLive = 1;

		var player = Obj("Player", null, 0, 1, 0);
		player.tag = "Player";
		player.AddComponent<CharacterController>().size = new Vector3(1, 2, 1);
		var cam = Obj("Camera", player, 0, 0.6f, 0);
		var control = player.AddComponent<CharacterMainCotroll>();
		control.textController = hp;
		control.moveSpeed = 0.1f;
		control.lookSpeed = 0.5f;
		control.playerHP = 100;
		control.cam = cam;
		player.AddComponent<AudioSource>();
		player.AddComponent<FootStep>().step = new AudioClip("step", 0.3f);
		cam.AddComponent<Camera>();
		Anim(cam, 1, "CamWalk", "CamIdle", "CamAttack1", "CamAttack2");
		cam.AddComponent<CamAnimationController>();
		cam.AddComponent<CamFadeEndGame>();
		var gunCam = Obj("GunCamera", cam);
		gunCam.AddComponent<Camera>();
		gunCam.AddComponent<CameraFieldOfView>();

		var gun = Obj("Gun", gunCam, 0.2f, -0.2f, 0.3f);
		gun.layer = 13;
		var type = gun.AddComponent<GunType>();
		type.damage = 25;
		type.rateOfFire = 600;
		type.numberOfCharges = 30;
		type.rechargeSpeed = 1.5f;
		type.recoil = 0.1f;
		var move = gun.AddComponent<GunMove>();
		move.hardness = 0.3f;
		move.moveHardness = 10;
		move.cam = move._cam = cam;
		var shoot = gun.AddComponent<ShootController>();
		shoot.shootSmoke = Obj("Smoke", gun).AddComponent<ParticleSystem>();
		shoot.boltAnim = Anim(Obj("Bolt", gun), 0.1f, "Bolt");
		var flame = Hidden("Flame", gun);
		flame.AddComponent<TimeLiveDisable>().timeToLive = 0.05f;
		shoot.shootFlame = flame.transform;
		shoot.flameRand = 0.3f;
		shoot.bulletBloodPrefab = blood;
		shoot.bulletSparcPrefab = Prefab("Spark", 0.3f);
		shoot.textCurrentCharges = ammo;
		shoot.textMaxCharges = reserve;
		Anim(gun, 1, "GunForward", "GunForwardSnipe", "GunIdle");
		gun.AddComponent<GunAnimationsController>().gun = Anim(Obj("GunModel", gun), 1.5f, "Reload");
		gun.AddComponent<ShellCreator>().shell = shell;
		var sounds = Obj("Sounds");
		sounds.AddComponent<AudioSource>();
		var soundsController = sounds.AddComponent<SoundsController>();
		soundsController.shoot = new AudioClip("shot", 0.2f);
		soundsController.reload = new AudioClip("reload", 1);
		Obj("LoadCharacter").AddComponent<LoadCharacter>();

		var controls = Obj("Controls");
		Obj("GUI").AddComponent<NewGUIController>().UI = controls;
		var main = Obj("MainGUI", controls).AddComponent<MainGUIController>();
		var classic = Obj("ClassicControls", controls);
		classic.AddComponent<GUIElementPosition>().classic = true;
		var joy = Obj("Joy", classic);
		main.joy = Picture(joy, 128, 128);
		var joyController = joy.AddComponent<GUIButtonsController>();
		joyController.posX = joyController.posY = 20;
		joyController.scaleX = joyController.scaleY = 160;
		joyController.minLimit = 0.8f;
		joyController.maxLimit = 1.2f;
		GUITexture Button(string name, float x, float y, int flag)
		{
			var o = Obj(name, joy);
			var b = o.AddComponent<GUIButton>();
			b.posX = x;
			b.posY = y;
			b.scaleX = b.scaleY = 60;
			b.allScale = 1;
			b.isShoot = flag == 0;
			b.isReload = flag == 1;
			b.isSnipe = flag == 2;
			return Picture(o, 64, 64);
		}
		main.shootButton = Button("ShootButton", 100, 40, 0);
		main.reloadButton = Button("ReloadButton", 160, 40, 1);
		main.snipeButton = Button("SnipeButton", 220, 40, 2);
		var joyButtons = Obj("JoyButtons", joy);
		Picture(joyButtons, 64, 64);
		var around = joyButtons.AddComponent<GUIButtons>();
		around.scaleX = around.scaleY = 40;
		around.allScale = 1;
		main.stick = Picture(Obj("Stick", classic), 64, 64, new Rect(80, 80, 60, 60));
		main.lookField = Picture(Obj("LookField", classic), 64, 64, new Rect(640, 0, 640, 720));
		main.stickReciveSpeed = 0.3f;
		main.stickPositionLimit = 50;
		var look = Obj("Look", controls).AddComponent<LookFieldController>();
		var newer = Obj("NewControls", controls).AddComponent<GUIElementPosition>();
		newer.transparent = true;
		newer.look = look;
		var joystick = Obj("Joystick", controls).AddComponent<UIJoystick>();
		joystick.maxJoyPos = 100;
		joystick.joySmooth = 10;
		joystick.joyBody = new GameObject("JoyBody", typeof(RectTransform));
		joystick.joyBody.transform.parent = joystick.transform;
		var cross = Obj("Crosshair", controls);
		Picture(cross, 32, 32);
		var anchor = cross.AddComponent<GUITextureObject>();
		anchor.center = true;
		anchor.scaleX = anchor.scaleY = 32;

		var dead = Obj("DeadScreen").AddComponent<DeadScreenController>();
		var panel = Obj("DeadPanel", dead.gameObject);
		var panelPicture = Picture(panel, 64, 64, new Rect(0, 0, 1280, 720));
		var fadeIn = panel.AddComponent<Fundamentals.Progressor>();
		fadeIn.endValue = fadeIn.time = 1;
		fadeIn.onProgressEvent.AddListener(a => panelPicture.color = new Color(0, 0, 0, a));
		dead.button = Hidden("DeadButton", panel);
		var resurrect = dead.button.AddComponent<ContinueGame>();
		var noBrains = Hidden("NoBrains");
		resurrect.onResurection.AddListener(() => { panel.SetActive(false); NewGUIController.Instance.SetGUIEnable(true); });
		resurrect.onNotEnoughtBrains.AddListener(() => noBrains.SetActive(true));
		panel.SetActive(false);

		var pause = Obj("GameMenu").AddComponent<GameMenu>();
		var menu = Hidden("Menu");
		Obj("ToMainMenu", menu).AddComponent<ToMainMenu>();
		pause.onOpen.AddListener(() => menu.SetActive(true));
		pause.onClose.AddListener(() => menu.SetActive(false));
		Obj("MenuButton").AddComponent<iOSMenuButton>();
		var mask = Obj("Mask");
		Picture(mask, 4, 4);
		mask.AddComponent<CamMaskController>();
		mask.AddComponent<Fade>().speed = 1;

		foreach (var (name, x) in new[] { ("Zombie1", -12f), ("Zombie2", -16f) })
		{
			var zombie = Obj(name, null, x, 1, 0);
			zombie.AddComponent<DmgToZombie>().HP = 100;
			Box(zombie, 1, 2, 1);
			zombie.AddComponent<Rigidbody>();
		}
		var ammoBox = Obj("AmmoBox", null, -4, 0.5f, 0);
		Box(ammoBox, 1, 1, 1, true);
		var addAmmo = ammoBox.AddComponent<AmmoBox>();
		addAmmo.addAmmo = 60;
		addAmmo.ammoSound = new AudioClip("ammo", 0.5f);
		var medBox = Obj("MedicalBox", null, -7, 0.5f, 0);
		Box(medBox, 1, 1, 1, true);
		var addHP = medBox.AddComponent<MedicalBox>();
		addHP.addHP = 50;
		addHP.medSound = new AudioClip("med", 0.5f);
		var wall = Obj("Wall", null, -30, 2, 0);
		Box(wall, 1, 4, 20);
		wall.AddComponent<Renderer>();
		wall.AddComponent<RandomTexture>().tex = new[] { "brick", "stone", "moss" }.Select(n => new Texture(n, 256, 256)).ToArray();
		var end = Obj(last ? "EndLevel" : "SwitchLevel", null, -24, 1, 0);
		Box(end, 2, 4, 20, true);
		if (last) end.AddComponent<EndLevel>().levelName = "End";
		else
		{
			var next = end.AddComponent<SwitchLevel>();
			next.levelName = "2";
			next.onSwitchEvent.AddListener(next.SwitchToNextLevel);
		}
	}

	static void End()
	{
		Obj("End").AddComponent<EndScene>();
		Obj("Analytics").AddComponent<GoogleAnalyticsV3>();
		Obj("ToMainMenu").AddComponent<ToMainMenu>();
	}
}
