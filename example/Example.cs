// The start: it does the engine's part, builds the scenes and plays the player's typed actions.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example {

	static void Main () {
		Console.WriteLine(Begin());
		for (string line; (line = Console.ReadLine()) != null;) {
			Console.WriteLine(Do(line));
		}
	}

	public static string Begin () {
		// The list order is the build index: MainMenu 0, LevelSelect 1, Level1 2 and Level2 3.
		// LevelSelect counts levels from index 2, and LoadScene(0) opens MainMenu.
		SceneManager.scenes = new() { ("MainMenu", MainMenu), ("LevelSelect", LevelSelect), ("Level1", Level1), ("Level2", Level2) };
		// Each flake prefab gets a KillFlakes and a Collider2D. Resources.Add takes it out of
		// GameObject.all, so only its instantiated copies are ever shown, found or updated.
		foreach (var name in new[] { "snowflake", "snowflakeR", "snowflakeRS", "snowflakeSL" }) {
			var flake = new GameObject(name);
			flake.AddComponent<KillFlakes>();
			flake.AddComponent<Collider2D>();
			Resources.Add("Sprites/" + name, flake);
		}
		SceneManager.LoadScene(0);
		// One frame of zero length calls Start on the first scene's scripts before the first Show.
		Time.Run(0);
		return Show();
	}

	/// <summary>
	/// Looks up the named objects or Globals field and runs the first action whose guard holds. It
	/// answers the new Show, or a can't-do line; for "set score 20", field is Globals.score and
	/// value is 20.
	/// </summary>
	public static string Do (string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Find skips inactive objects, so naming a hidden or unknown object leaves target null and
		// sends the action to default.
		var target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		var other = words.Length > 2 ? GameObject.Find(words[2]) : null;
		var field = words.Length > 2 ? typeof(Globals).GetField(words[1]) : null;
		switch (words.FirstOrDefault()) {
		case "click" when target != null:
			target.SendMessage("OnMouseDown");
			break;
		case "wait" when words.Length > 1 && float.TryParse(words[1], out var seconds) && seconds >= 0:
			Time.Run(seconds);
			break;
		// For "touch A B", A gets B's Collider2D; if B has none, the pattern fails.
		case "touch" when target != null && other?.GetComponent<Collider2D>() is Collider2D collider:
			target.SendMessage("OnTriggerEnter2D", collider);
			break;
		// field is set only when there are three or more words, so words[2] exists; GetField sees
		// public fields only.
		case "set" when field != null && int.TryParse(words[2], out var value):
			field.SetValue(null, value);
			break;
		default:
			return "can't do: " + line;
		}
		// A zero-length frame after every action lets the scripts of a scene the action loaded run
		// Start before the answer is built.
		Time.Run(0);
		return Show();
	}

	/// <summary>
	/// Lists the loaded scene, then each active object in creation order with only its non-default
	/// parts, such as "Camera at (0, 0, -10)" or " turned 10".
	/// </summary>
	public static string Show () {
		var shown = "scene " + SceneManager.scenes[Application.loadedLevel].name;
		foreach (var g in GameObject.all.Where(g => g.activeSelf)) {
			var audio = g.GetComponent<AudioSource>();
			shown += "\n  " + g.name
				+ (g.transform.position.Equals(default(Vector3)) ? "" : " at " + g.transform.position)
				+ (g.transform.eulerAngles.z == 0 ? "" : " turned " + g.transform.eulerAngles.z.ToString("0.#"))
				+ (g.GetComponent<SpriteRenderer>() is SpriteRenderer renderer ? " sprite " + renderer.sprite.name : "")
				+ (g.GetComponent<Text>() is Text text ? " \"" + text.text + "\"" : "")
				+ (audio != null && audio.isPlaying ? " plays " + audio.clip.name : "");
		}
		return shown;
	}

	/// <summary>
	/// An inactive object still sits in GameObject.all, but Find, Show and the Awake that LoadScene
	/// sends all skip it.
	/// </summary>
	static GameObject Make (string name, bool active = true) {
		var gameObject = new GameObject(name);
		gameObject.SetActive(active);
		return gameObject;
	}

	public static void MainMenu () {
		Make("GetPrefs").AddComponent<GetPrefs>();
		var music = Make("Music");
		music.tag = "Music";
		var audio = music.AddComponent<AudioSource>();
		audio.clip = new AudioClip { name = "theme" };
		audio.Play();
		music.AddComponent<MusicLooper>();
		Make("Play").AddComponent<Menu>();
	}

	public static void LevelSelect () {
		for (int level = 2; level < SceneManager.scenes.Count; level++) {
			var button = Make(SceneManager.scenes[level].name);
			button.AddComponent<LoadLevel>().scenenumber = level;
			var locked = button.AddComponent<Locked>();
			// Level1, at index 2, gets number 0; Level2, at index 3, gets 2.
			locked.number = level == 2 ? 0 : level - 1;
			locked.spriteImage = new Sprite { name = "open" };
			button.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "locked" };
		}
		Make("Back").AddComponent<BackToMenu>();
	}

	public static void Level1 () {
		Level(10, 20, 30, 20);
	}

	public static void Level2 () {
		Level(15, 30, 45, 30);
	}

	/// <summary>
	/// Both levels build the same objects and differ only in the three star thresholds and the x
	/// the camera pans to.
	/// </summary>
	static void Level (int one, int two, int three, float panTo) {
		var manager = Make("LevelManager").AddComponent<LevelManager>();
		manager.gameObject.AddComponent<AudioSource>();
		manager.clippers = new[] { new AudioClip { name = "pass" }, new AudioClip { name = "fail" } };
		foreach (var name in new[] { "PassText", "FailText", "Paper", "ScoreMesh", "ScoreText", "GC1", "GC2", "GC3", "C1", "C2", "C3" }) {
			// Each name must also be a public LevelManager field, which gets the transform of a
			// hidden object of that name; otherwise GetField returns null and SetValue throws.
			typeof(LevelManager).GetField(name).SetValue(manager, Make(name, false).transform);
		}
		manager.next = Make("Next", false).AddComponent<NextLevel>().transform;
		manager.menu = Make("Menu", false).AddComponent<Menu>().transform;
		manager.replay = Make("Replay", false).AddComponent<Restart>().transform;
		var texts = Make("TextManager").AddComponent<TextManager>();
		texts.levelscore = Make("Score").AddComponent<Text>();
		texts.endscore = Make("EndScore", false).AddComponent<Text>();
		manager.EndScore = texts.endscore.transform;
		var stars = Make("StarScores").AddComponent<StarScores>();
		stars.OneStarScore = one;
		stars.TwoStarScore = two;
		stars.ThreeStarScore = three;
		var camera = Make("Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		manager.Cammy = camera.AddComponent<Camera>();
		camera.AddComponent<Pan>().pointB = new Vector3(panTo, 0, -10);
		Make("SpeedUp").AddComponent<SpeedUpPan>();
		Make("Spawner").AddComponent<SpawnFlake>().transform.position = new Vector3(0, 5, 0);
		var brick = Make("Brick");
		brick.tag = "Brick";
		brick.AddComponent<Collider2D>().transform.position = new Vector3(0, -5, 0);
		Make("Spin").AddComponent<Spin>();
		Make("SpinR").AddComponent<SpinR>();
		Make("Select").AddComponent<LoadSelect>();
	}
}
