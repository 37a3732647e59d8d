using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays through the host as a player would, with the host's typed commands, and reads the scene.
/// </summary>
static class Game
{
	public static StringWriter output;

	/// <summary>
	/// Starts the game at the main menu. The base preset drives no camera, so time runs at 1.
	/// </summary>
	public static void Start (string preset = "AS_ActionPreset")
	{
		Console.SetOut(output = new StringWriter());
		UnityEngine.Random.seed = 1;
		Program.Start(preset);
	}

	public static void Run (params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	/// <summary>
	/// Walks the menus into a mission's level with the given saved progress; level 0 stays on the
	/// levels screen.
	/// </summary>
	public static void Play (int mission, int level, int opl = 0, int opmission = 0, string preset = "AS_ActionPreset")
	{
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("opl", opl);
		PlayerPrefs.SetInt("opmission", opmission);
		Start(preset);
		Run("click play");
		for (int i = 1; i < mission; i++) Run("click n");
		Run("click done", "wait 1", "click " + level, "wait 1");
	}

	public static GameObject Find (string name)
	{
		return GameObject.Find(name);
	}

	public static T[] All<T> ()
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
	}

	/// <summary>
	/// Holds the horizontal axis until the player faces the point.
	/// </summary>
	public static void Aim (Vector3 point)
	{
		Transform player = Find("player").transform;
		for (int i = 0; i < 1000; i++)
		{
			Vector3 d = point - player.position;
			float turn = ((float)(Math.Atan2(d.x, d.z) * 180 / Math.PI) - player.eulerAngles.y + 540) % 360 - 180;
			if (Math.Abs(turn) < 0.1f) break;
			Run(FormattableString.Invariant($"aim {Math.Clamp(turn / 0.6f, -1, 1)} 0"), "wait 1");
		}
		Run("aim 0 0");
	}

	/// <summary>
	/// Aims at a living enemy and shoots until every enemy of the level is counted dead.
	/// </summary>
	public static void KillAll ()
	{
		for (int shot = 0; shot < 50 && GAMEStates.killedEnimies < LevelsScript.totalEnemies; shot++)
		{
			int killed = GAMEStates.killedEnimies;
			Aim(All<EnemiesmoveAi>().First(e => e.health > 0).transform.position);
			Run("click play");
			for (int i = 0; i < 60 && GAMEStates.killedEnimies == killed; i++) Run("wait 1");
		}
	}
}

/// <summary>
/// A preset that records the calls it gets.
/// </summary>
public class Recorder : AS_ActionPreset
{
	public static List<string> calls = new List<string>();

	public override void Shoot (GameObject bullet)
	{
		calls.Add("Shoot");
		base.Shoot(bullet);
	}

	public override void FirstDetected (AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		calls.Add("FirstDetected");
		base.FirstDetected(bullet, target, point);
	}

	public override void TargetDetected (AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		calls.Add("TargetDetected");
		base.TargetDetected(bullet, target, point);
	}

	public override void TargetHited (AS_Bullet bullet, AS_BulletHiter target, Vector3 point)
	{
		calls.Add("TargetHited");
		base.TargetHited(bullet, target, point);
	}
}
