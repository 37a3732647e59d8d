/*
 * Drives whole levels through Game's menu walk and typed commands, then reads the scene to check
 * enemy placement and the timer, shots and kills, how each preset steers the action camera,
 * clearing, pausing and failing a level, and enemy and boat movement. Each test starts with
 * Game.Play or Game.Start, and Game.Play clears PlayerPrefs first. Parallel runs are off for the
 * assembly because tests share static state such as PlayerPrefs, Time, the captured console and
 * the game's counters. The two helpers at the end read a TextMesh by object name and shorten a
 * followed object's name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void LevelStartsWithItsEnemiesAtDistinctSpotsAndATimer ()
	{
		// Mission 1, level 4, with opl 3 saved. Rounding each enemy's x and counting the distinct
		// values shows that no two of the six stand at the same spot.
		Game.Play(1, 4, 3);
		EnemiesmoveAi[] enemies = Game.All<EnemiesmoveAi>();
		Assert.Equal(6, enemies.Length);
		Assert.Equal(6, enemies.Select(e => Math.Round(e.transform.position.x)).Distinct().Count());
		Assert.Equal("6", Text("tEnemy"));
		Assert.Matches("^01:59:[0-9]{2}$", Text("timer"));
		Game.Run("wait 100");
		// Going from 01:59 to 01:57 means between one and three seconds of game time passed over
		// the 100 waits.
		Assert.Matches("^01:57:[0-9]{2}$", Text("timer"));
	}

	[Fact]
	public void AimedShotKillsTheEnemy ()
	{
		// With this preset the action camera follows the bullet, as the theory below records.
		Game.Play(1, 1, preset: "AP_BulletFollowPreset");
		EnemiesmoveAi enemy = Game.All<EnemiesmoveAi>()[0];
		Game.Aim(enemy.transform.position);
		Assert.Equal(Color.red, Game.Find("player").GetComponent<MeshRenderer>().material.color);
		Game.Run("click play");
		// The 1000-wait cap keeps a shot that misses from hanging the test. The loop ends on the
		// first frame the kill counter moves.
		for (int i = 0; i < 1000 && GAMEStates.killedEnimies == 0; i++) Game.Run("wait 1");
		// The height is taken right after the kill, so the last check can see the body drop over
		// the next two waits.
		float y = enemy.transform.position.y;
		Game.Run("wait 2");
		Assert.Equal("1", Text("kEnemy"));
		Assert.True(enemy.transform.FindChild("blast").gameObject.activeSelf);
		Assert.False(enemy.transform.FindChild("MP2").gameObject.activeSelf);
		Assert.Contains("pitch 0.5", Game.output.ToString());
		Assert.True(enemy.transform.position.y < y);
		// The shot alerted all three enemies; only the two living ones fire on.
		int missiles = Game.All<MoveScript>().Length;
		Game.Run("wait 600");
		// A destroyed object converts to false, so the body is still present at 600 waits and gone
		// by 700.
		Assert.True(enemy);
		Assert.Equal(missiles + 12, Game.All<MoveScript>().Length);
		Game.Run("wait 100");
		Assert.False(enemy);
	}

	/// <summary>
	/// At each stage of the shot (first seen, near, hit): what the action camera follows and looks
	/// at, whether it follows, the time scale it holds and whether its view shows.
	/// </summary>
	[Theory]
	[InlineData("AP_BulletFollowPreset", "bullet bullet True 0.1 True|bullet bullet True 0.01 True|enemy enemy False 0.05 True")]
	[InlineData("AP_FastHit", "- - True 0.5 False|- - True 0.5 False|- - True 0.2 True")]
	[InlineData("AP_HitSlowPreset", "- - True 0.5 False|bullet bullet True 0.08 True|- - True 0.1 True")]
	[InlineData("AP_SlowHitPreset", "- - True 0.1 False|enemy bullet True 0.08 True|- - True 0.1 True")]
	public void EachPresetDrivesTheActionCameraItsOwnWay (string preset, string stages)
	{
		// The preset string names the class that Program.Start is given.
		Game.Play(1, 1, preset: preset);
		AS_ActionCamera cam = Game.All<AS_ActionCamera>()[0];
		Game.Aim(Game.All<EnemiesmoveAi>()[0].transform.position);
		List<string> seen = new List<string>();
		Game.Run("click play");
		for (int i = 0; i < 2000 && seen.Count < 3; i++)
		{
			// One snapshot is taken whenever more of the camera's three flags are set than stages
			// recorded. Each new flag is therefore captured on the first frame it shows, with at
			// most one snapshot per frame.
			if ((cam.InAction ? 1 : 0) + (cam.Detected ? 1 : 0) + (cam.HitTarget ? 1 : 0) > seen.Count)
			{
				// Name gives "-" for no object and strips "(Clone)". Invariant formatting keeps
				// the time scale written with a dot, as in 0.05.
				seen.Add(FormattableString.Invariant($"{Name(cam.ObjectFollowing)} {Name(cam.ObjectLookAt)} {cam.Follow} {cam.TargetScale} {cam.GetComponent<Camera>().enabled}"));
			}
			Game.Run("wait 1");
		}
		// For example, AP_FastHit never follows anything, holds 0.5 until the hit and then 0.2,
		// and shows its view only at the hit.
		Assert.Equal(stages, string.Join("|", seen));
	}

	[Fact]
	public void ClearedLevelSavesProgressAndOffersItsButtons ()
	{
		// Each mission keeps its levels in its own range of opl. The boats are held still for plain shots.
		foreach (int mission in new[] { 1, 2, 3 })
		{
			// Opmission 2 lets the menu walk step on to mission 3. Each mission's opl value leaves
			// only its first level cleared.
			Game.Play(mission, 1, (mission - 1) * 10, 2);
			foreach (MoveScript1 boat in Game.All<MoveScript1>()) boat.enabled = false;
			Game.KillAll();
			// Nothing shows 29 waits after the last kill. At 30 the next button appears, and opl
			// has gone up by one to record the cleared level.
			Game.Run("wait 29");
			Assert.Null(Game.Find("complete"));
			Game.Run("wait 1");
			Assert.NotNull(Game.Find("next"));
			Assert.Equal((mission - 1) * 10 + 1, PlayerPrefs.GetInt("opl"));
		}
		// The scene is now mission 3's first level. Next loads Level3 again, with the four enemies
		// of its second level. Both buttons also print their calls to the captured console.
		Game.Run("click rate", "click next", "wait 1");
		Assert.Contains("OpenURL market://details?id=com.example.studio.snipergame", Game.output.ToString());
		Assert.Contains("AdController.loadAd", Game.output.ToString());
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.Equal("4", Text("tEnemy"));

		// A mission's last level, of 12 enemies, unlocks the next mission and has no next.
		Game.Play(1, 10, 9);
		// This is the mission's last level. At 30 waits it shows complete without next, keeps opl
		// at 10 and raises opmission to 1.
		Game.KillAll();
		Game.Run("wait 30");
		Assert.NotNull(Game.Find("complete"));
		Assert.Null(Game.Find("next"));
		Assert.Equal(10, PlayerPrefs.GetInt("opl"));
		Assert.Equal(1, PlayerPrefs.GetInt("opmission"));
		// Restart reloads the level with the kill count at 0 and time at full speed. Pause
		// followed by manu returns to ManuScene.
		Game.Run("click restart", "wait 1");
		Assert.Equal("0", Text("kEnemy"));
		Assert.Equal(1, Time.timeScale);
		Game.Run("click pause", "click manu");
		Assert.Contains("AdController.loadAd", Game.output.ToString());
		Assert.Equal("ManuScene", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndSoundByButtonOrEscape ()
	{
		Game.Play(1, 1);
		// Both ways in and out, the buttons and escape pressed twice, go through the same checks.
		foreach (string[] toggle in new[] { new[] { "click pause", "click resume" }, new[] { "escape", "escape" } })
		{
			Game.Run(toggle[0]);
			string time = Text("timer");
			// Over 10 paused waits, time and listener volume stay at 0, the pause screen replaces
			// butttons and the timer text does not change.
			Game.Run("wait 10");
			Assert.Equal(0, Time.timeScale);
			Assert.Equal(0, AudioListener.volume);
			Assert.NotNull(Game.Find("pausescreen"));
			Assert.Null(Game.Find("butttons"));
			Assert.Equal(time, Text("timer"));
			Game.Run(toggle[1], "wait 1");
			Assert.Equal(1, Time.timeScale);
			Assert.Equal(1, AudioListener.volume);
			Assert.Null(Game.Find("pausescreen"));
		}
	}

	[Fact]
	public void EnemiesPatrolTurnFromObstaclesAndFireAtThePlayerOnceAlerted ()
	{
		// This level holds twelve enemies. After 50 waits they have moved, and at least one heads
		// between 0 and 180 degrees while another heads past 180.
		Game.Play(1, 10, 9);
		EnemiesmoveAi[] enemies = Game.All<EnemiesmoveAi>();
		Vector3 start = enemies[0].transform.position;
		Game.Run("wait 50");
		Assert.NotEqual(start, enemies[0].transform.position);
		Assert.Contains(enemies, e => e.transform.eulerAngles.y > 0 && e.transform.eulerAngles.y < 180);
		Assert.Contains(enemies, e => e.transform.eulerAngles.y > 180);

		Transform walker = enemies[0].transform;
		float heading = walker.eulerAngles.y;
		// A 10 by 10 by 1 box is placed 20 units ahead of the first enemy. The wrapped change in
		// heading is negative after 10 waits. For example, 90 to 80 gives (80 - 90 + 540) % 360 -
		// 180 = -10.
		GameObject rock = new GameObject("rock");
		rock.AddComponent<BoxCollider>().size = new Vector3(10, 10, 1);
		rock.transform.position = walker.position + walker.forward * 20;
		Game.Run("wait 10");
		Assert.True((walker.eulerAngles.y - heading + 540) % 360 - 180 < 0);

		// No missiles exist before the shot. Twelve appear at once, and twelve more on the 99th
		// wait after the click.
		Assert.Empty(Game.All<MoveScript>());
		Game.Run("click play");
		Assert.Equal(12, Game.All<MoveScript>().Length);
		Game.Run("wait 98");
		Assert.Equal(12, Game.All<MoveScript>().Length);
		Game.Run("wait 1");
		Assert.Equal(24, Game.All<MoveScript>().Length);
		// Over 10 waits the first missile closes in by more than 3 units. A point its own distance
		// ahead along its forward lands on the player's x to one decimal place, so it points at
		// the player.
		Transform missile = Game.All<MoveScript>()[0].transform, player = Game.Find("player").transform;
		float distance = (player.position - missile.position).magnitude;
		Game.Run("wait 10");
		Assert.True((player.position - missile.position).magnitude < distance - 3);
		Assert.Equal(player.position.x, (missile.position + missile.forward * (player.position - missile.position).magnitude).x, 1);
	}

	[Fact]
	public void UnderFireThePlayerBleedsAndFailsAtNoHealth ()
	{
		Game.Play(1, 1);
		PlayerHealthScript life = Game.Find("game").GetComponent<PlayerHealthScript>();
		Game.Run("click play");
		// Health starts at 200. The loop waits for the first hit, with a cap of 20 waits.
		for (int i = 0; i < 20 && life.playerhealth == 200; i++) Game.Run("wait 1");
		Assert.Equal(199, life.playerhealth);
		Assert.True(life.blood.activeSelf);
		Assert.Equal(0.99f, life.health.localScale.x, 3);
		Game.Run("wait 5");
		Assert.False(life.blood.activeSelf);
		Game.Run("wait 15");
		Assert.Equal(198, life.playerhealth);
		// With health set to 1, the next hit fails the level within 50 waits. The failed screen
		// shows and butttons is removed.
		life.playerhealth = 1;
		Game.Run("wait 50");
		Assert.NotNull(Game.Find("failed"));
		Assert.Null(Game.Find("butttons"));
	}

	[Fact]
	public void TimeOutFailsTheLevel ()
	{
		Game.Play(1, 1);
		// Setting the countdown directly skips the level's time. Failed must not show at 50 waits,
		// but must show by 60.
		Game.Find("game").GetComponent<timerscript>().time = 0.5f;
		Game.Run("wait 50");
		Assert.Null(Game.Find("failed"));
		Game.Run("wait 10");
		Assert.NotNull(Game.Find("failed"));
	}

	[Fact]
	public void BoatsTurnAtTheBoundaryThePatrolAtTheTreeAndEmptyBoatsGo ()
	{
		// Mission 3's first level holds three boats. Its first enemy's ragdoll looks at the
		// enemy's own root object.
		Game.Play(3, 1, 20, 2);
		Transform[] boats = Game.All<Boatdestry>().Select(b => b.transform).ToArray();
		Assert.Equal(3, boats.Length);
		EnemiesmoveAi enemy = Game.All<EnemiesmoveAi>()[0];
		Assert.Same(enemy.transform.root.gameObject, enemy.GetComponent<AS_RagdollReplace>().LootAtObject);
		Game.Run("wait 400");
		// After 400 waits every boat has turned at the boundary to face 270.
		Assert.All(boats, b => Assert.Equal(270, b.eulerAngles.y));

		// In mission 2's first level, the patrol faces 180 after 100 waits.
		Game.Play(2, 1, 10, 2);
		Game.Run("wait 100");
		Assert.Equal(180, Game.Find("patrol").transform.eulerAngles.y);
	}

	/// <summary>
	/// Throws if no object has that name, since Find then returns null.
	/// </summary>
	static string Text (string name)
	{
		return Game.Find(name).GetComponent<TextMesh>().text;
	}

	/// <summary>
	/// Null or destroyed objects give "-". Spawned clones lose their suffix, so a fired bullet
	/// reads as bullet.
	/// </summary>
	static string Name (GameObject g)
	{
		return g ? g.name.Replace("(Clone)", "") : "-";
	}
}
