// The scenes, built in code with the names, children, tags, components and inspector values that the
// game's scripts look up, as the scene files would hold them. Art is blank. UI cameras sit at the
// origin facing +z with their buttons in front; a level's world lies far below, out of their rays.
using System;
using System.Linq;
using UnityEngine;

static class Scenes
{
	/// <summary>
	/// The order matters: Program.Start loads index 0 first, Application.LoadLevel(int) indexes
	/// this same array through Engine.levels, and Application.loadedLevel reports a scene's
	/// position in it.
	/// </summary>
	public static readonly string[] names = { "ManuScene", "MissionSelect", "LevelsScene", "Level1", "Level2", "Level3", "Credit" };
	/// <summary>
	/// Program.Start sets this before the first load, and Level resolves it to a type on every
	/// level build, so changing it affects only the levels built afterwards.
	/// </summary>
	public static string preset;

	/// <summary>
	/// Engine.Load calls this after it has removed every object, so each scene is built from
	/// nothing around a tagged Main Camera at the origin; names with no case here, which are Level1
	/// to Level3, fall through to Level.
	/// </summary>
	public static void Build (string scene)
	{
		// The camera gets z 0, while Obj places everything else at z 10 by default, which puts
		// each UI item ten units down the camera's +z view.
		GameObject cam = Obj("Main Camera", null, 0, 0, 0);
		cam.tag = "MainCamera";
		Camera ui = cam.AddComponent<Camera>();
		switch (scene)
		{
		case "ManuScene":
			cam.AddComponent<ManuSceneScript>().cam = ui;
			Button("play", null, 0, 3);
			Button("more", null, 0, 1);
			Button("rate", null, 0, -1);
			Button("Credit", null, 0, -3);
			break;
		case "Credit":
			cam.AddComponent<creditsscenescript>();
			Button("back", null, 0, -4);
			break;
		case "MissionSelect":
			MissionScript mission = cam.AddComponent<MissionScript>();
			mission.p = Button("p", null, -6, 0);
			mission.n = Button("n", null, 6, 0);
			mission.done = Button("done", null, 0, -3);
			mission.back = Button("back", null, -6, -4);
			mission.m1 = Panel("m1", null);
			mission.m2 = Panel("m2", null);
			mission.m3 = Panel("m3", null);
			break;
		case "LevelsScene":
			LevelsScript levels = Obj("levels").AddComponent<LevelsScript>();
			Panel("bg", levels.gameObject);
			Obj("loading", levels.gameObject).SetActive(false);
			// Button names run "1" to "10", and each position comes from i, so for i 7 the button
			// is at x 7 % 5 * 3 - 6 = 0 and y -1, and for i 0 it is at x -6 and y 2.
			levels.levels = new GameObject[10];
			for (int i = 0; i < 10; i++)
			{
				levels.levels[i] = Button((i + 1).ToString(), null, i % 5 * 3 - 6, i < 5 ? 2 : -1);
				levels.levels[i].GetComponent<SpriteRenderer>().color = Color.gray;
				// Engine.Boxes drops disabled colliders, so Physics.Raycast and collisions skip
				// these buttons until something enables the collider.
				levels.levels[i].GetComponent<BoxCollider>().enabled = false;
			}
			Button("back", null, 0, -4);
			break;
		default:
			Level(scene, ui);
			break;
		}
	}

	static void Level (string scene, Camera ui)
	{
		// The pause and play buttons share one parent so that GAMEStates gets both through a
		// single object.
		GameObject buttons = Obj("butttons");
		Button("pause", buttons, -6, 4);
		Button("play", buttons, 6, -4);
		GameObject scope = Obj("scope");
		GameObject blood = Obj("blood");
		GameObject loading = Obj("loading");
		GameObject health = Obj("health", null, 0, 4);

		// A y of -1000 keeps the level world far outside the UI camera's rays, which run along +z
		// from near the origin.
		GameObject player = Obj("player", null, 0, -1000, 0);
		player.tag = "Player";
		player.AddComponent<MeshRenderer>();
		// As a child of the player, this camera moves with it, because setting a Transform's
		// position shifts its children by the same amount.
		Camera view = Obj("playercamera", player, 0, -1000, 0).AddComponent<Camera>();
		FPSInputController input = player.AddComponent<FPSInputController>();
		input.scope = scope;
		input.cam = view;
		GameObject bullet = Obj("bullet");
		bullet.AddComponent<AS_Bullet>();
		Shoot shoot = player.AddComponent<Shoot>();
		shoot.uicam = ui;
		shoot.projectile = bullet.AddComponent<Rigidbody>();
		player.AddComponent<bulletScript>();

		GameObject action = Obj("actioncamera", null, 0, -1000, 0);
		// It starts disabled, and AS_ActionCamera.ActionBullet turns the view on.
		action.AddComponent<Camera>().enabled = false;
		// This searches every loaded assembly for the preset's name. First throws if no assembly
		// defines it, and the cast throws if the type is not an AS_ActionPreset.
		Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(preset)).First(t => t != null);
		((AS_ActionPreset)action.AddComponent(type)).ActionCam = action.AddComponent<AS_ActionCamera>();

		GameObject missile = Obj("missile");
		missile.AddComponent<MoveScript>();
		missile.AddComponent<MoveScript1>();
		GameObject enemy = Obj("enemy");
		enemy.tag = "enemy";
		EnemiesmoveAi ai = enemy.AddComponent<EnemiesmoveAi>();
		ai.k = 0.005f;
		ai.missile = missile;
		enemy.AddComponent<BoxCollider>().size = new Vector3(3, 4, 3);
		enemy.AddComponent<AS_BulletHiter>();
		enemy.AddComponent<AS_RagdollReplace>();
		GameObject blast = Obj("blast", enemy);
		blast.AddComponent<AudioSource>();
		blast.AddComponent<AS_SoundOnHit>().Sounds = new[] { new AudioClip { name = "blast1" }, new AudioClip { name = "blast2" } };
		Obj("MP2", enemy);
		// The blast child is hidden only after its AudioSource and sounds are set up.
		blast.SetActive(false);
		// This runs after the children exist, because Prefab walks the children that are there at
		// the time of the call.
		foreach (GameObject g in new[] { bullet, missile, enemy }) Prefab(g);

		GameObject game = Obj("game");
		GAMEStates states = game.AddComponent<GAMEStates>();
		states.butttons = buttons;
		// The buttons sit at x i * 3 - 4.5, so three buttons land at -4.5, -1.5 and 1.5.
		states.pause = Screen("pausescreen", "resume", "restart", "manu");
		states.failed = Screen("failed", "restart", "manu");
		states.complete = Screen("complete", "next", "restart", "manu", "rate");
		states.loading = loading;
		states.tEnemy = Obj("tEnemy", null, -4, 5).AddComponent<TextMesh>();
		states.kEnemy = Obj("kEnemy", null, 4, 5).AddComponent<TextMesh>();
		states.player = player;
		ButtonsRaycasting raycasting = game.AddComponent<ButtonsRaycasting>();
		raycasting.uicam = ui;
		raycasting.scope = scope;
		PlayerHealthScript life = game.AddComponent<PlayerHealthScript>();
		life.cam = view;
		life.blood = blood;
		life.health = health.transform;
		timerscript timer = game.AddComponent<timerscript>();
		timer.time = 120;
		timer.timetext = Obj("timer", null, 0, 5).AddComponent<TextMesh>();
		// These are hidden only after their references are stored. GameObject.Find skips inactive
		// objects, so scripts reach them through these fields.
		foreach (GameObject g in new[] { scope, blood, loading }) g.SetActive(false);

		Obj("terrain", null, 0, -1000, 500).AddComponent<BoxCollider>().size = new Vector3(2000, 200, 2);
		RandomEniemiesCreate spawner = Obj("enemies", null, 0, -1000, 60).AddComponent<RandomEniemiesCreate>();
		spawner.enemy = enemy;
		spawner.positions = new Transform[12];
		for (int i = 0; i < 12; i++)
		{
			// The x values run from -55 for i 0 to 55 for i 11, ten apart.
			float x = i * 10 - 55;
			if (scene != "Level3")
			{
				Obj("spot", spawner.gameObject, x, -1000, 60);
				continue;
			}
			// Each boat is three units below its spot, and positions takes the spot parented to
			// the boat, so the spawn point travels with it.
			GameObject boat = Obj("boat", null, x, -1003, 60);
			// A y of 90 turns forward from +z to +x: TransformDirection maps (0,0,1) to (sin 90,
			// 0, cos 90), which is (1,0,0).
			boat.transform.eulerAngles = new Vector3(0, 90, 0);
			boat.AddComponent<Boatdestry>();
			boat.AddComponent<MoveScript1>();
			boat.AddComponent<Rigidbody>();
			boat.AddComponent<BoxCollider>().size = new Vector3(6, 2, 6);
			Obj("hull", boat, x, -1003, 60);
			spawner.positions[i] = Obj("spot", boat, x, -1000, 60).transform;
		}
		if (scene == "Level3")
		{
			// The walls stand at x ±100, beyond the outermost boats at ±55.
			Obj("CubeBOUNDRY", null, 100, -1000, 60).AddComponent<BoxCollider>().size = new Vector3(2, 20, 400);
			Obj("CubeBOUNDRY", null, -100, -1000, 60).AddComponent<BoxCollider>().size = new Vector3(2, 20, 400);
		}
		if (scene == "Level2")
		{
			GameObject patrol = Obj("patrol", null, 0, -1000, 150);
			patrol.transform.eulerAngles = new Vector3(0, 90, 0);
			patrol.AddComponent<TurningScript>();
			patrol.AddComponent<MoveScript1>();
			patrol.AddComponent<Rigidbody>();
			patrol.AddComponent<BoxCollider>().size = new Vector3(2, 2, 2);
			Obj("BigTree1", null, 40, -1000, 150).AddComponent<BoxCollider>().size = new Vector3(4, 10, 4);
		}
	}

	/// <summary>
	/// The coordinates are world coordinates, because the parent setter links the transforms
	/// without moving the child.
	/// </summary>
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 10)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		if (parent) g.transform.parent = parent.transform;
		return g;
	}

	static GameObject Panel (string name, GameObject parent, float x = 0, float y = 0)
	{
		GameObject g = Obj(name, parent, x, y);
		g.AddComponent<SpriteRenderer>();
		return g;
	}

	static GameObject Button (string name, GameObject parent, float x, float y)
	{
		GameObject g = Panel(name, parent, x, y);
		g.AddComponent<BoxCollider>().size = new Vector3(2, 1, 1);
		return g;
	}

	/// <summary>
	/// A hidden screen with its buttons in a row.
	/// </summary>
	static GameObject Screen (string name, params string[] buttons)
	{
		GameObject g = Obj(name);
		for (int i = 0; i < buttons.Length; i++) Button(buttons[i], g, i * 3 - 4.5f, 0);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Takes the object and its children out of the scene: Instantiate copies it in.
	/// </summary>
	static void Prefab (GameObject g)
	{
		// This only unlists the objects. They are not marked destroyed, so they stay truthy for
		// Instantiate to clone.
		Engine.objects.Remove(g);
		for (int i = 0; i < g.transform.childCount; i++) Prefab(g.transform.GetChild(i).gameObject);
	}
}
