// The start: the host's part of the game, as the Unity player and the scenes would hold it.
// Builds Menu, MChangeM and MainScene from the real classes, starts in Menu and plays typed commands.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Runs the game as a console program: RegisterScenes maps each scene name to a builder in
/// Engine.Scenes, and Main loads Menu, then reads one command per line from standard input. Run
/// turns a command into input, Animator changes, a collision or a button call, and returns how many
/// 0.1-second frames to step. Main steps those frames with Engine.Frame and then prints Status
/// unless the game is quitting. A command that throws is reported with a leading ? and steps no
/// frame.
/// </summary>
public static class Play {
	public static void RegisterScenes() {
		Engine.Scenes["Menu"] = () => new GameObject("Menu").AddComponent<MenuControl>();
		Engine.Scenes["MChangeM"] = () => new GameObject("MChangeM").AddComponent<MChangeM>();
		Engine.Scenes["MainScene"] = MainScene;
	}

	static void MainScene() {
		var wolf = new GameObject("Werewolf");
		wolf.AddComponent<Animator>();
		wolf.AddComponent<ActionControl>();
		/* 預製物不在場景裡 */
		var hitSound = new GameObject("HitSound");
		// Once out of Engine.Live, its DestroyMe is never started or updated by Frame and Find
		// cannot return it, so it stays only the original that copies are made from.
		Engine.Live.Remove(hitSound);
		hitSound.AddComponent<DestroyMe>().DestroyTime = 1f;
		wolf.AddComponent<Control>().HitSound = hitSound;
		var game = new GameObject("GameControl").AddComponent<GameControl>();
		game.MessageMaskUI = new GameObject("MessageMaskUI");
		game.UI_02 = new Sprite { name = "UI_02" };
		game.UI_03 = new Sprite { name = "UI_03" };
		game.PlayStopButton = new GameObject("PlayStopButton");
		game.PlayStopButton.AddComponent<Image>().sprite = game.UI_02;
		for (int i = 0; i < 10; i++) {
			// i = 0 gives the bare names Landmark, Wall and EndMaskUI; i = 3 gives Landmark3, tag
			// Wall3, field EndMaskUI3 and x = 3 * 10 - 45 = -15, so the ten landmarks run from x =
			// -45 to 45 at z = 20.
			string n = i == 0 ? "" : i.ToString();
			var landmark = new GameObject("Landmark" + n) { tag = "Wall" + n };
			landmark.AddComponent<Collider>();
			landmark.transform.position = new Vector3(i * 10 - 45, 0, 20);
			typeof(GameControl).GetField("EndMaskUI" + n).SetValue(game, new GameObject("EndMaskUI" + n));
		}
		var camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<ToucnMove>();
		camera.transform.position = new Vector3(0, 10, -10);
	}

	public static GameObject Find(Func<GameObject, bool> match) { return Engine.Live.FirstOrDefault(match); }

	/* 一行指令，回傳要跑幾個畫面 */
	static int Run(string[] w) {
		float F(int i) => float.Parse(w[i], CultureInfo.InvariantCulture);
		var wolf = Find(g => g.name == "Werewolf");
		switch (w[0]) {
		case "axis": Input.axes[w[1]] = F(2); break;
		case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(w[1])); break;
		case "drag": Input.mouseDelta = new Vector2(F(1), F(2)); Input.mouseButtons.Add(0); break;
		// With the command word counted, 6 words give (6 + 3) / 5 = 1 finger and 11 give 2; 10
		// words also count as 2, so the second finger reads past the end.
		case "touch":
			/* 每隻手指五個字：少了字的手指讀不到，報錯 */
			Input.touches = Enumerable.Range(0, (w.Length + 3) / 5).Select(t => new Touch {
				phase = Enum.Parse<TouchPhase>(w[t * 5 + 1]), position = new Vector2(F(t * 5 + 2), F(t * 5 + 3)),
				deltaPosition = new Vector2(F(t * 5 + 4), F(t * 5 + 5)) }).ToArray();
			break;
		case "state": wolf.GetComponent<Animator>().Play(w[1]); break;
		case "anim": wolf.GetComponent<Animator>().SetBool(w[1], bool.Parse(w[2])); break;
		case "hit": Engine.Collide(wolf, Find(g => g.tag == w[1])); break;
		case "click":
			var own = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
			// Only each object's first MonoBehaviour is checked, and DeclaredOnly skips inherited
			// methods; objects without one give null and are passed over, and when nothing matches
			// First throws, which Main reports.
			var script = Engine.Live.Select(g => g.GetComponent<MonoBehaviour>()).First(b => b?.GetType().GetMethod(w[1], own) != null);
			script.GetType().GetMethod(w[1], own).Invoke(script, null);
			break;
		// Frames last 0.1 s, so wait 2 gives 20 and wait 0.25 gives 2; the added 0.001 keeps a
		// quotient that falls a hair under a whole number from losing a frame.
		case "wait": return (int)(F(1) / 0.1f + 0.001f);
		default: throw new FormatException("unknown command");
		}
		return 1;
	}

	static void Status() {
		string line = "[" + Application.loadedLevelName + "]";
		var wolf = Find(g => g.name == "Werewolf");
		if (wolf != null) {
			var f = wolf.transform.forward;
			var a = wolf.GetComponent<Animator>();
			// Atan2(x, z) in degrees, so 0 is facing +z and 90 is facing +x.
			line += FormattableString.Invariant($" wolf {wolf.transform.position} facing {Math.Atan2(f.x, f.z) * 180 / Math.PI:0.0} Run={a.GetFloat("Run"):0.##} Jump={a.GetBool("Jump")} Attack={a.GetBool("Attack")}");
			line += " panels:" + string.Concat(Engine.Live.Where(g => g.activeSelf && g.name.Contains("Mask")).Select(g => " " + g.name));
			line += " sprite " + Find(g => g.name == "PlayStopButton").GetComponent<Image>().sprite.name;
			line += " camera " + Camera.main.transform.position;
		}
		Console.WriteLine(line + " | alive " + Engine.Live.Count);
	}

	public static void Main() {
		RegisterScenes();
		Application.LoadLevel("Menu");
		Engine.Frame(0.1f);
		Status();
		string line;
		while (!Engine.quitting && (line = Console.ReadLine()) != null) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			int frames;
			try {
				frames = Run(words);
			} catch (Exception e) {
				Console.WriteLine("? " + line + ": " + e.Message);
				continue;
			}
			for (int i = 0; i < frames && !Engine.quitting; i++) Engine.Frame(0.1f);
			if (!Engine.quitting) Status();
		}
	}
}
