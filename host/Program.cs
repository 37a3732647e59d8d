// The start: does Unity's part for the game. It loads the first scene, runs frames and takes typed
// commands from standard input, one a line. An optional argument names the action preset that the
// level scenes use.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	static void Main (string[] args)
	{
		Start(args.Length > 0 ? args[0] : "AP_BulletFollowPreset");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Run(line);
	}

	public static void Start (string preset)
	{
		Scenes.preset = preset;
		Engine.levels = Scenes.names;
		Engine.build = Scenes.Build;
		Engine.quit = false;
		Engine.Load(Scenes.names[0]);
	}

	/// <summary>
	/// click NAME, escape, aim H V, wait N or show.
	/// </summary>
	public static void Run (string line)
	{
		string[] words = line.Split(' ');
		switch (words[0])
		{
		case "click":
			GameObject g = GameObject.Find(words[1]);
			if (!g)
			{
				Console.WriteLine("no " + words[1]);
				break;
			}
			Input.mousePosition = new Vector3(g.transform.position.x, g.transform.position.y, 0);
			Input.mouseDown = true;
			Engine.Frame();
			Input.mouseUp = true;
			Engine.Frame();
			break;
		case "escape":
			Input.escape = true;
			Engine.Frame();
			break;
		case "aim":
			Input.horizontal = float.Parse(words[1], CultureInfo.InvariantCulture);
			Input.vertical = float.Parse(words[2], CultureInfo.InvariantCulture);
			break;
		case "wait":
			for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
			break;
		case "show":
			Console.WriteLine(Application.loadedLevelName);
			foreach (GameObject root in Engine.objects.ToArray())
			{
				if (root.transform.parent == null) Show(root.transform, "  ");
			}
			break;
		}
	}

	static void Show (Transform t, string indent)
	{
		if (!t.gameObject.activeSelf) return;
		string line = indent + t.name;
		TextMesh text = t.GetComponent<TextMesh>();
		if (text) line += " \"" + text.text + "\"";
		SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
		if (sprite) line += " " + sprite.color;
		MeshRenderer mesh = t.GetComponent<MeshRenderer>();
		if (mesh) line += " " + mesh.material.color;
		BoxCollider box = t.GetComponent<BoxCollider>();
		if (box) line += box.enabled ? " collider on" : " collider off";
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}
}
