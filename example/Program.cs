// The start: plays the engine's part with the stand-in in stubs/. It registers the build list, builds
// each scene's objects as the scene would hold them, runs frames and turns typed commands into input.
using System;
using System.Linq;
using UnityEngine;

public static class Game
{
	/// <summary>
	/// The one Save_score of the run. scene() makes it when it is absent, and each builder hands it
	/// to that scene's scripts.
	/// </summary>
	public static Save_score saves;

	/// <summary>
	/// Clears every object, the save and the time scale first, so a second call in the same process
	/// starts a fresh run; Jobs calls it again in many of its tests.
	/// </summary>
	public static void start()
	{
		Engine.objects.Clear();
		saves = null;
		Time.timeScale = 1f;
		Engine.add_level(0, "menu", build_menu);
		Engine.add_level(1, "level_selection", build_level_selection);
		Engine.add_level(2, "car_selection", build_car_selection);
		// Levels take build indices after the three menus: n = 1 gives index 3, named level1, and
		// n = 20 gives index 22, named level20. build_level builds them all.
		for (int n = 1; n <= 20; n++)
			Engine.add_level(n + 2, "level" + n, build_level);
		// LoadLevel only records the index. The first frame runs over an empty scene and then
		// builds the menu; the second runs the menu scripts' Start and Update.
		Application.LoadLevel(0);
		Engine.frame();
		Engine.frame();
	}

	// What every scene holds: the save object (made again only if a load destroyed it), the UI
	// camera, the buttons and the sprites.
	static void scene(string button_names, string sprite_names)
	{
		if (saves == null || !Engine.objects.Contains(saves.gameObject))
		{
			GameObject save = new GameObject("save");
			// Added before Save_score, so the AudioSource is already there when AddComponent runs
			// Save_score's Awake. screen() reads its mute through saves.audio.
			save.AddComponent<AudioSource>();
			saves = save.AddComponent<Save_score>();
		}
		new GameObject("UICamera").AddComponent<Camera>();
		int i = 0;
		foreach (string name in button_names.Split(' '))
		{
			// Buttons fill rows of eight, 100 apart and 80 square: i = 0 covers (440, 480), and i
			// = 9 falls in column 1 of row 1 at (540, 580). click aims at the centre of these
			// rectangles.
			new GameObject(name).AddComponent<Collider>().screen_rect = new Rect(440 + i % 8 * 100, 480 + i / 8 * 100, 80, 80);
			i++;
		}
		// Each sprite starts as NONE until a script names an image for it.
		foreach (string name in sprite_names.Split(' '))
			new GameObject(name).AddComponent<UISprite>().spriteName = "NONE";
	}

	/// <summary>
	/// Inclusive at both ends: numbered("btn", 1, 3) gives "btn1 btn2 btn3", and to = from - 1
	/// gives an empty string.
	/// </summary>
	static string numbered(string prefix, int from, int to)
	{
		return string.Join(" ", Enumerable.Range(from, to - from + 1).Select(n => prefix + n));
	}

	static void build_menu()
	{
		scene("sound_btn play_btn more_btn high_btn relax_btn", "high_s relax_s");
		new GameObject("menu").AddComponent<menu_script>().saves = saves;
	}

	static void build_level_selection()
	{
		// The level buttons come after the four fixed ones, so btn1 is index 4 and the 24 buttons
		// fill three rows. Locks start at lock2, so level 1 has no lock sprite.
		scene("sound_btn menu_btn select_btn more_btn " + numbered("btn", 1, 20), "loading_s " + numbered("lock", 2, 20));
		new GameObject("level_selection").AddComponent<Level_selection>().saves = saves;
	}

	static void build_car_selection()
	{
		scene("sound_btn menu_btn next_btn prev_btn select_btn", "Lock select_s unlock_num");
		GameObject camera = new GameObject("camera");
		camera.AddComponent<Camera>();
		Cam_script cam = camera.AddComponent<Cam_script>();
		cam.saves = saves;
		// Six markers turned 0, 60, 120, 180, 240 and 300 degrees about up, handed to Cam_script
		// as pos1 to pos6.
		Transform[] pos = Enumerable.Range(1, 6).Select(n => new GameObject("pos" + n).transform).ToArray();
		for (int i = 0; i < 6; i++)
			pos[i].rotation = Quaternion.Euler(0, 60 * i, 0);
		cam.pos1 = pos[0]; cam.pos2 = pos[1]; cam.pos3 = pos[2]; cam.pos4 = pos[3]; cam.pos5 = pos[4]; cam.pos6 = pos[5];
		new GameObject("platform").AddComponent<Rotate_platform>();
	}

	static void build_level()
	{
		scene("quit_btn more_btn select_btn next_btn reset_btn", "more_s next_s select_s level_comp back_s " + numbered("num_", 1, 4));
		GameObject level = new GameObject("level");
		score_counter score = level.AddComponent<score_counter>();
		// AddComponent has already run Awake, but Start waits for the next frame, so the fields
		// set here are in place when Start runs.
		score.saves = saves;
		score.timer = 1000;
		level.AddComponent<level_complete>().saves = saves;
		choose_car chooser = level.AddComponent<choose_car>();
		chooser.saves = saves;
		GameObject[] cars = Enumerable.Range(1, 6).Select(n => new GameObject("car" + n)).ToArray();
		GameObject[] cams = Enumerable.Range(1, 6).Select(n => new GameObject("cam" + n)).ToArray();
		// Every car and camera starts switched off, so GameObject.Find misses them until
		// choose_car switches one on.
		foreach (GameObject o in cars.Concat(cams))
			o.SetActive(false);
		chooser.car1 = cars[0]; chooser.car2 = cars[1]; chooser.car3 = cars[2]; chooser.car4 = cars[3]; chooser.car5 = cars[4]; chooser.car6 = cars[5];
		chooser.cam1 = cams[0]; chooser.cam2 = cams[1]; chooser.cam3 = cams[2]; chooser.cam4 = cams[3]; chooser.cam5 = cams[4]; chooser.cam6 = cams[5];
		GameObject wheel = new GameObject("wheel");
		RotatableGuiItem steering = wheel.AddComponent<RotatableGuiItem>();
		steering.texture = new Texture2D();
		steering.wheel = wheel.AddComponent<GUITexture>();
		// The wheel covers 20 to 410 on both axes, with its centre at (215, 215).
		steering.wheel.screen_rect = new Rect(20, 20, 390, 390);
	}

	/// <summary>
	/// level_selection also starts with level, so it is left out by name.
	/// </summary>
	static bool in_level { get { return Application.loadedLevelName.StartsWith("level") && Application.loadedLevelName != "level_selection"; } }

	// Runs one typed command; a load it asks for is carried out and one frame runs on the new scene.
	public static void command(string line)
	{
		// Extra spaces give no empty words. A blank line leaves verb empty and falls through to
		// the usage message.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		if (verb == "click" && words.Length == 2)
		{
			GameObject button = GameObject.Find(words[1]);
			// Find skips switched-off objects, and a sprite has no Collider, so only a button on
			// the current scene can be clicked.
			if (button == null || button.GetComponent<Collider>() == null)
			{
				Console.WriteLine("no button " + words[1] + " on this screen");
				return;
			}
			Rect rect = button.GetComponent<Collider>().screen_rect;
			// Input set here lasts one frame: Engine.frame clears mouse_down and touches after
			// OnGUI.
			Input.mousePosition = new Vector3(rect.x + rect.width / 2, rect.y + rect.height / 2, 0);
			Input.mouse_down = true;
		}
		else if (verb == "touch" && words.Length == 4 && Enum.TryParse(words[1], true, out TouchPhase phase))
			Input.touches = new[] { new Touch { phase = phase, position = new Vector2(float.Parse(words[2]), float.Parse(words[3])) } };
		else if (verb == "wait" && words.Length == 2)
		{
			// Runs N - 1 frames here and the last one at the end of command, so wait 26 runs 26
			// frames; wait 0 and wait 1 each run one.
			for (int i = 1; i < int.Parse(words[1]); i++)
				Engine.frame();
		}
		else if (verb == "finish" && in_level)
			saves.save_progress();
		else if (verb == "finish")
		{
			Console.WriteLine("finish is for a level");
			return;
		}
		else
		{
			// Unknown or malformed commands return before any frame runs.
			Console.WriteLine("commands: click NAME, wait N, touch began|moved|ended X Y, finish");
			return;
		}
		// When the frame loaded a scene, a second frame runs the new scene's Start and first
		// Update before the screen is printed.
		if (Engine.frame())
			Engine.frame();
	}

	public static string screen()
	{
		string sprites = "", more = "";
		foreach (GameObject o in Engine.objects)
		{
			if (o.GetComponent<UISprite>() != null)
				sprites += " " + o.name + "=" + o.GetComponent<UISprite>().spriteName;
			if (o.GetComponent<Cam_script>() != null || o.GetComponent<Rotate_platform>() != null)
				more += o.name + " turn " + o.transform.rotation.yaw.ToString("0.0") + "\n";
			// In a level, lists each switched-on object whose name starts with car or cam.
			if (o.active && in_level && (o.name.StartsWith("car") || o.name.StartsWith("cam")))
				more += "switched on: " + o.name + "\n";
		}
		// Holds only the last frame's drawings, since Engine.frame clears GUI.drawn before OnGUI.
		foreach (GUI.Drawing drawing in GUI.drawn)
			more += "wheel turn " + drawing.turn.ToString("0.0") + "\n";
		return "scene " + Application.loadedLevelName + "\nsprites" + sprites + "\n" + more + "sound " + (saves.audio.mute ? "muted" : "on") + "\n";
	}

	public static void Main()
	{
		start();
		Console.Write(screen());
		string line;
		// Echoes each input line, then prints its screen, until input ends.
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			command(line);
			Console.Write(screen());
		}
	}
}
