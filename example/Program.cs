// The start: does the engine's part for the game's scripts, on the stand-in of stubs/. It builds the
// scenes (Scenes.cs), turns the player's commands into input and frames, and prints after each
// command one line of what a player would see. It holds no game logic.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
		Console.WriteLine("start => " + Host.Start("mainMenu"));
		for (string line; Application.isPlaying && (line = Console.ReadLine()) != null;)
		{
			line = line.Split('#')[0].Trim();
			if (line.Length > 0) Console.WriteLine(line + " => " + Host.Run(line));
		}
		PlayerPrefs.Save();
	}
}

public static class Host
{
	const float frame = 1 / 60f;
	static readonly HashSet<string> dragging = new HashSet<string>();

	// A new run of the program: the scene is built and runs its first frame.
	public static string Start(string scene)
	{
		Scenes.Register();
		Engine.Reset();
		dragging.Clear();
		SceneManager.LoadScene(scene);
		Engine.Frame(0);
		Engine.Frame(frame);
		return Status();
	}

	public static GameObject Find(string name, bool hiddenToo = false) =>
		Engine.objects.FirstOrDefault(o => o.name == name && (hiddenToo || o.activeInHierarchy))
		?? throw new ArgumentException("no " + (hiddenToo ? "" : "shown ") + "object " + name);

	public static string Run(string line)
	{
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		Debug.log.Clear();
		int frames = 1, loads = SceneManager.loads;
		try
		{
			switch (a[0])
			{
				case "wait": frames = (int)Math.Round(F(a[1]) * 60); break;
				case "tap": Tap(Find(a[1]), a[2], a.Skip(3).ToArray()); break;
				case "press": Each<IPointerDownHandler>(a[1], h => h.OnPointerDown(Pointer(a))); break;
				case "drag": dragging.Add(a[1]); Each<IDragHandler>(a[1], h => h.OnDrag(Pointer(a))); break;
				case "release":
					Each<IPointerUpHandler>(a[1], h => h.OnPointerUp(Pointer(a)));
					if (dragging.Remove(a[1])) Each<IEndDragHandler>(a[1], h => h.OnEndDrag(Pointer(a)));
					break;
				case "key": Input.Press(Enum.Parse<KeyCode>(a[1])); break;
				case "set":
					var o = Find(a[1]);
					if (o.GetComponent<Slider>() is Slider slider) slider.value = F(a[2]);
					else o.GetComponent<Toggle>().isOn = bool.Parse(a[2]);
					break;
				case "show": Find(a[1], true).SetActive(true); break;
				case "hide":
					Find(a[1]).SetActive(false);
					if (Scenes.onHide.TryGetValue(a[1], out var closing)) closing.Invoke();
					break;
				case "place": Find(a[1], true).transform.position = new Vector3(F(a[2]), F(a[3]), F(a[4])); break;
				case "spawn": UnityEngine.Object.Instantiate(Scenes.prefabs[a[1]], Vector3.zero, Quaternion.identity); break;
				case "screen":
					Screen.width = int.Parse(a[1]);
					Screen.height = int.Parse(a[2]);
					Screen.dpi = F(a[3]);
					break;
				default: return "unknown command " + a[0];
			}
		}
		catch (TargetInvocationException e) { Debug.LogError(e.InnerException.Message); }
		catch (Exception e) { return e is KeyNotFoundException ? "no such prefab" : e.Message; }
		for (int i = 0; i < frames && Application.isPlaying; i++) Engine.Frame(frame);
		if (SceneManager.loads != loads) Engine.Frame(frame);
		return Status() + (a[0] == "screen" ? Layout() : "");
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static PointerEventData Pointer(string[] a) => new PointerEventData { delta = a.Length > 3 ? new Vector2(F(a[2]), F(a[3])) : Vector2.zero };

	static void Each<T>(string name, Action<T> send)
	{
		foreach (var h in Find(name).components.OfType<T>()) send(h);
	}

	// A button or an animation event calls a public method of the object's behaviours.
	static void Tap(GameObject o, string method, string[] args)
	{
		foreach (var b in o.components.OfType<MonoBehaviour>())
		{
			var m = b.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
			if (m == null) continue;
			var types = m.GetParameters();
			m.Invoke(b, args.Select((x, i) => Convert.ChangeType(x, types[i].ParameterType, CultureInfo.InvariantCulture)).ToArray());
			return;
		}
		throw new ArgumentException("no method " + method + " on " + o.name);
	}

	static IEnumerable<T> Live<T>() => Engine.Live().SelectMany(o => o.components.OfType<T>());

	public static string Status()
	{
		var s = new List<string> { "[" + Application.loadedLevelName + "] time x" + Time.timeScale };
		s.Add(string.Join(" ", Live<Text>().Select(t => t.gameObject.name + "=" + t.text)));
		var player = Engine.objects.FirstOrDefault(o => o.tag == "Player");
		if (player != null) s.Add($"player at {player.transform.position} turned {player.transform.rotation.eulerAngles.y:0}");
		if (Live<Camera>().Any()) s.Add("fov " + string.Join("/", Live<Camera>().Select(c => c.fieldOfView.ToString("0.#"))));
		if (Live<DmgToZombie>().Any()) s.Add("zombies HP " + string.Join(",", Live<DmgToZombie>().Select(z => z.HP)));
		s.Add("shown: " + string.Join(" ", Scenes.watched.Select(n => Engine.objects.FirstOrDefault(o => o.name == n && o.activeInHierarchy)).Where(o => o != null)
			.Select(o => o.name + (o.GetComponent<GUITexture>() is GUITexture t ? " a" + t.color.a.ToString("0.##") : ""))));
		s.AddRange(GUI.labels.Select(l => "label " + l));
		s.AddRange(GUI.drawn.Select(d => "drawn " + d));
		s.AddRange(Debug.log.GroupBy(l => l).Select(g => g.Key + (g.Count() > 1 ? " x" + g.Count() : "")));
		return string.Join(" | ", s.Where(x => x.Length > 0));
	}

	static string Layout() => " | layout: " + string.Join("; ", Live<GUITexture>().Select(t => t.gameObject.name + " " + t.pixelInset)
		.Concat(Live<CanvasScaler>().Select(c => "canvas " + c.referenceResolution.x + "x" + c.referenceResolution.y))
		.Concat(Live<Renderer>().Select(r => r.gameObject.name + " texture " + r.material.mainTexture?.name)));
}
