// The example host: does the engine's part for the game's scripts. It builds each level's objects as Unity's scenes
// would hold them, runs 20 frames a second of game time, and plays the game from commands typed one a line.
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using com.example.googleplayplugin;

/// <summary>
/// Builds the levels and turns each typed command into input; every command except frames and move
/// then runs one frame, so Show reports its effect.
/// </summary>
public static class Host {
	/// <summary>
	/// Engine.Frame multiplies this by Time.timeScale, so at timeScale 0 frames still run with
	/// deltaTime 0.
	/// </summary>
	const float frame = 0.05f; // 20 frames a second of game time
	static Vector3 start = new Vector3(322.537f, 81.665f, 313.268f); // where Titlescreen puts the player

	/// <summary>
	/// The GameObject constructor registers the object in Engine.objects, so it wakes in the next
	/// frame.
	/// </summary>
	static GameObject Make (string name, Vector3 position) {
		var o = new GameObject(name);
		o.transform.position = position;
		return o;
	}

	// the scene's art and sounds for a script, each named after its field
	static T Art<T> (T script) where T : Component {
		// Only public fields are seen; each GUIStyle field gets a style named after it, the name
		// GUI.Button records and the click command looks up, so the soundBtn field draws as
		// "soundBtn"; texture and sound fields get objects named likewise.
		foreach (var f in typeof(T).GetFields())
			if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
			else if (f.FieldType == typeof(Texture2D) || f.FieldType == typeof(AudioClip)) {
				var art = (UnityEngine.Object)Activator.CreateInstance(f.FieldType);
				art.name = f.Name;
				f.SetValue(script, art);
			}
		return script;
	}

	// level 0: the title menu and the game
	static void Game () {
		var title = new GameObject("Title");
		title.AddComponent<AudioSource>();
		var menu = Art(title.AddComponent<Titlescreen>());
		// Resources.Load returns null unless a file sound_on.* sits in Resources beside the
		// program; then Show prints no texture for the button.
		menu.soundBtn.normal.background = (Texture2D)Resources.Load("sound_on");
		var player = menu.player = Make("Player", start);
		player.AddComponent<FPSInputController>();
		player.AddComponent<GunHanddle>();
		Art(player.AddComponent<PlayerHealth>());
		Make("Camera", start + new Vector3(0, 2, 0)).AddComponent<CameraFollow>().Target = player.transform;
		var hud = new GameObject("HUD").AddComponent<OnGuiofLevels>();
		hud.timer = new GameObject("Timer").AddComponent<GUIText>();
		hud.remainingEnemies = new GameObject("EnemiesLeft").AddComponent<GUIText>();
		menu.enemies = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Enemies stand 20 apart at x 300, 320 and 340, z 290, level with the start.
			var enemy = menu.enemies[i] = Make("Enemy" + i, new Vector3(300 + 20 * i, start.y, 290));
			enemy.AddComponent<Animation>();
			enemy.AddComponent<AudioSource>();
			var ai = enemy.AddComponent<EnemyAI>();
			// Each enemy's own patrol points: 4 units ahead in z, and 4 to the side and ahead.
			ai.plane = Make("Plane" + i, enemy.transform.position + new Vector3(0, 0, 4)).transform;
			ai.plane1 = Make("Plane" + i + "b", enemy.transform.position + new Vector3(4, 0, 4)).transform;
			// One fire per enemy, starting inactive, shared by the attack, animation and burn
			// scripts.
			var fire = Make("Fire" + i, enemy.transform.position);
			fire.SetActive(false);
			var attack = enemy.AddComponent<EnemyAttack>();
			attack.target = player;
			attack.enemy = enemy.transform;
			attack.fire = fire;
			var anim = enemy.AddComponent<PlayAnimations>();
			anim.enemy = enemy.transform;
			anim.player = player.transform;
			anim.distance = 10;
			anim.firre = fire;
			var burn = enemy.AddComponent<fireofenemy>();
			burn.player = player;
			burn.fire = fire;
		}
		menu.MyObjs = new[] { hud.gameObject, hud.timer.gameObject, hud.remainingEnemies.gameObject }.Concat(menu.enemies).ToArray();
	}

	// level 1: the scripts that the game level does not use
	static void Others () {
		var ads = new GameObject("Ads");
		ads.AddComponent<AdmobInterstitial>();
		ads.AddComponent<SimpleAdScript>();
		ads.AddComponent<NewBehaviourScript>();
		ads.AddComponent<ExitMain1>();
		ads.AddComponent<scondlevel>();
		var walker = new GameObject("Walker");
		walker.AddComponent<Animation>();
		Art(walker.AddComponent<testscript2>());
	}

	public static void Start () {
		// List indexes are the numbers LoadLevel and the level command take; Load(0) builds the
		// game level at once, clearing older objects.
		Engine.levels = new() { ("Game", Game), ("Others", Others) };
		Engine.Load(0);
	}

	// runs one command; false when it is unknown or names nothing
	public static bool Run (string line) {
		// A missing word throws IndexOutOfRangeException, a bad number FormatException; Main
		// counts both as unknown.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		var o = w.Length > 1 ? Engine.objects.Find(g => g.name == w[1]) : null;
		switch (w.FirstOrDefault()) {
		case "frames":
			// Runs n frames and no extra; n of 0 or less runs none.
			for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(frame);
			return true;
		case "click":
			// All words after the first form the label, which may hold spaces; it is looked up in
			// what the last frame drew, and a miss gives a default tuple with a null name.
			var button = GUI.drawn.Find(d => d.name == string.Join(" ", w.Skip(1)));
			if (button.name == null) return false;
			// Clicks the centre: a rect at (10, 20) sized 100x40 is clicked at (60, 40), and the
			// next frame's MouseUp hands it to that button.
			Input.click = new Vector3(button.rect.x + button.rect.width / 2, button.rect.y + button.rect.height / 2, 0);
			break;
		case "key":
			if (!Enum.TryParse(w[1], out KeyCode key)) return false;
			// Engine.Frame clears it, so it is held for one frame only.
			Input.held = key;
			break;
		case "move":
			if (o == null) return false;
			o.transform.position = new Vector3(float.Parse(w[2]), float.Parse(w[3]), float.Parse(w[4]));
			return true;
		case "hit":
		case "trigger":
			if (o == null) return false;
			// Destroy waits until the end of the frame run below, so the bullet and its collider
			// still exist while scripts handle the message.
			var bullet = new GameObject("Bullet");
			bullet.tag = "Bullet";
			if (w[0] == "hit") o.SendMessage("OnCollisionEnter", new Collision { gameObject = bullet });
			else o.SendMessage("OnTriggerEnter", bullet.AddComponent<Collider>());
			UnityEngine.Object.Destroy(bullet);
			break;
		case "level":
			int level = int.Parse(w[1]);
			if (level >= Engine.levels.Count) return false;
			Application.LoadLevel(level);
			break;
		default:
			return false;
		}
		Engine.Frame(frame);
		return true;
	}

	// what a player would see after the last frame
	public static string Show () {
		var s = new StringBuilder($"state {Titlescreen.gameState}, timeScale {Time.timeScale}\n");
		foreach (var d in GUI.drawn) s.Append($"  draws {d.name}{(d.texture != null ? " [" + d.texture + "]" : "")} at {d.rect}\n");
		foreach (var o in Engine.objects) {
			s.Append($"  {o.name} at {o.transform.position}{(o.activeSelf ? "" : ", inactive")}");
			var text = o.GetComponent<GUIText>();
			if (text != null && o.activeSelf) s.Append($", text \"{text.text}\"");
			// False both without an Animation and when nothing has played yet.
			if (o.GetComponent<Animation>()?.playing is string anim) s.Append($", plays {anim}");
			if (o.GetComponent<AudioSource>() is AudioSource audio) s.Append($", sound {audio.state}{(audio.lastShot != null ? " (last shot " + audio.lastShot.name + ")" : "")}");
			s.Append('\n');
		}
		s.Append($"  ads shown: Heyzap {HZInterstitialAd.shown}, Unity Ads {Advertisement.shown}, Admob {playads.shown}\n");
		if (Application.openedURL != null) s.Append($"  opened {Application.openedURL}\n");
		return s + (Application.quitted ? "quit\n" : "");
	}

	static void Main () {
		Start();
		string line;
		// Ends at end of input or after Application.Quit; other exceptions end the program.
		while (!Application.quitted && (line = Console.ReadLine()) != null) {
			bool known;
			try {
				known = Run(line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				known = false;
			}
			Console.Write(known ? Show() : $"unknown: {line}\n");
		}
	}
}
