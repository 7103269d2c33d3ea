/*
 * Example host, doing the engine's part for the scripts in src/: builds a scene's objects as the
 * editor would, sends Awake and Start, then runs one frame for each line of standard input (the
 * keys and buttons held, and axis values such as Horizontal=1). When a script loads a level it
 * prints "LoadLevel N" and ends; at the end of input it prints one line for each object.
 * Usage: dotnet run --project example -- menu|title|credits|end|level
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Host {

	static void Main (string[] args) {
		Build(args[0]);
		string line;
		while ((line = Console.ReadLine()) != null) {
			int level = Frame(line);
			if (level >= 0) {
				Console.WriteLine("LoadLevel " + level);
				return;
			}
		}
		foreach (GameObject o in GameObject.sceneObjects) {
			Console.WriteLine(Describe(o));
		}
	}

	public static void Build (string scene) {
		GameObject.sceneObjects.Clear();
		SetInput("");
		switch (scene) {
			case "menu":
				Menu menu = new GameObject("Menu").AddComponent<Menu>();
				menu.changeSound = menu.gameObject.AddComponent<AudioSource>();
				menu.bolinha = new GameObject("bolinha").transform;
				menu.bolinha.position = new Vector3(-5.4f, -0.4f, 0f);
				break;
			case "title":
				new GameObject("Title").AddComponent<MenuTitle>();
				break;
			case "credits":
				MenuCreditos credits = new GameObject("Credits").AddComponent<MenuCreditos>();
				credits.changeSound = credits.gameObject.AddComponent<AudioSource>();
				break;
			case "end":
				new GameObject("End").AddComponent<EndScene>();
				break;
			case "level":
				GameObject camera = new GameObject("Main Camera");
				camera.transform.position = new Vector3(0, 0, -10);
				camera.AddComponent<TileManager>();
				GameObject ampulheta = new GameObject("Ampulheta");
				ampulheta.transform.position = new Vector3(0, 3, 0);
				ampulheta.AddComponent<Animator>();
				ampulheta.AddComponent<SpriteRenderer>();
				PlayerWhite white = Hero<PlayerWhite>("PlayerWhite", 0);
				PlayerBlack black = Hero<PlayerBlack>("PlayerBlack", 1);
				foreach (Player p in new Player[] { white, black }) {
					p.whiteGuy = white.transform;
					p.blackGuy = black.transform;
				}
				Thing("Tile White", "OnlyWhite", -3, 2).AddComponent<SpriteRenderer>();
				Thing("Tile Black", "OnlyBlack", 3, 2).AddComponent<SpriteRenderer>();
				Thing("Black", "Black", 3, 0);
				Thing("White", "White", -2, 0);
				Thing("Fim", "Fim", 0, 2);
				break;
			default:
				throw new ArgumentException("unknown scene: " + scene);
		}
		Send("Awake");
		Send("Start");
	}

	static T Hero<T> (string name, float x) where T : Player, new() {
		GameObject o = Thing(name, "Player", x, 0);
		o.AddComponent<Animator>();
		T hero = o.AddComponent<T>();
		hero.walkSound = o.AddComponent<AudioSource>();
		hero.changeSound = o.AddComponent<AudioSource>();
		hero.speed = 5;
		Thing(name + " Box", "Untagged", x, -0.4f).transform.parent = o.transform;
		return hero;
	}

	static GameObject Thing (string name, string tag, float x, float y) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		o.transform.position = new Vector3(x, y, 0);
		o.AddComponent<Collider2D>();
		return o;
	}

	// Runs one frame with the input on the line; returns the level a script loaded, or -1.
	public static int Frame (string line) {
		Application.loadedLevel = -1;
		SetInput(line);
		Send("Update");
		// Stand-in for the physics: objects whose colliders are less than 1 apart on x and y touch.
		List<GameObject> bodies = GameObject.sceneObjects.FindAll(o => o.activeSelf && o.GetComponent<Collider2D>()?.enabled == true);
		for (int i = 0; i < bodies.Count; i++) {
			for (int j = i + 1; j < bodies.Count; j++) {
				Transform a = bodies[i].transform, b = bodies[j].transform;
				if (Math.Abs(a.position.x - b.position.x) < 1 && Math.Abs(a.position.y - b.position.y) < 1) {
					a.gameObject.SendMessage("OnCollisionStay2D", new Collision2D { transform = b });
					b.gameObject.SendMessage("OnCollisionStay2D", new Collision2D { transform = a });
				}
			}
		}
		return Application.loadedLevel;
	}

	static void SetInput (string line) {
		List<string> held = new List<string>();
		Dictionary<string, float> axes = new Dictionary<string, float>();
		foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)) {
			string[] pair = word.Split('=');
			if (pair.Length == 2) {
				axes[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
			}
			else {
				held.Add(word);
			}
		}
		Input.NextFrame(held, axes);
	}

	static void Send (string message) {
		foreach (GameObject o in GameObject.sceneObjects.ToArray()) {
			if (o.activeSelf) {
				o.SendMessage(message);
			}
		}
	}

	static string Describe (GameObject o) {
		Vector3 p = o.transform.position;
		string line = string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.##}, {2:0.##}, {3:0.##}) {4}", o.name, p.x, p.y, p.z, o.activeSelf ? "active" : "inactive");
		Renderer renderer = o.GetComponent<Renderer>();
		if (renderer != null) {
			line += " renderer " + (renderer.enabled ? "on" : "off");
		}
		Collider2D collider = o.GetComponent<Collider2D>();
		if (collider != null) {
			line += " collider " + (collider.enabled ? "on" : "off");
		}
		Animator animator = o.GetComponent<Animator>();
		if (animator != null) {
			line += string.Format(CultureInfo.InvariantCulture, " animator Horizontal {0} Vertical {1} speed {2:0.###}", animator.GetInteger("Horizontal"), animator.GetInteger("Vertical"), animator.speed);
		}
		MonoBehaviour script = o.GetComponent<MonoBehaviour>();
		if (script != null) {
			foreach (FieldInfo field in script.GetType().GetFields()) {
				if (field.GetValue(script) is AudioSource sound && sound.isPlaying) {
					line += " " + field.Name + " playing";
				}
			}
		}
		return line;
	}
}
