/*
 * Covers the menu scenes without entering a level: the main menu's press tint, links and quit, the
 * routes back from the credits, stepping through missions and the buttons each one shows, and the
 * levels that saved progress unlocks. Game.Start restarts the program at the main menu between
 * checks. The scene in use is read from Application.loadedLevelName.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuLoadsOpensPagesAndQuits ()
	{
		Game.Start();
		SpriteRenderer more = Game.Find("more").GetComponent<SpriteRenderer>();
		// Input is set by hand for one press. Mouse down over more tints it gray for one frame,
		// and mouse up brings back white.
		Input.mousePosition = Game.Find("more").transform.position;
		Input.mouseDown = true;
		Engine.Frame();
		Assert.Equal(Color.gray, more.color);
		Input.mouseUp = true;
		Engine.Frame();
		Assert.Equal(Color.white, more.color);
		// Both OpenURL lines are searched for in the output captured since Game.Start, which takes
		// in the press on more as well as rate.
		Game.Run("click rate", "click play");
		Assert.Contains("OpenURL market://search?q=pub:example+studio", Game.output.ToString());
		Assert.Contains("OpenURL market://details?id=com.example.studio.snipergame", Game.output.ToString());
		Assert.Equal("MissionSelect", Application.loadedLevelName);
		Game.Start();
		Game.Run("click Credit");
		Assert.Equal("Credit", Application.loadedLevelName);
		Game.Start();
		// Escape on the main menu sets Engine.quit instead of loading a scene.
		Game.Run("escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void CreditsGoBackByButtonOrEscape ()
	{
		Game.Start();
		// The back button and escape each return from the credits to ManuScene.
		Game.Run("click Credit", "click back");
		Assert.Equal("ManuScene", Application.loadedLevelName);
		Game.Run("click Credit", "escape");
		Assert.Equal("ManuScene", Application.loadedLevelName);
	}

	[Fact]
	public void MissionSelectStepsMissionsAndOffersOnlyUnlockedOnes ()
	{
		// Opmission 1 opens up to mission 2. At m1 only n and done show, at m2 both arrows and
		// done show, and at m3 there is no done, so that mission can be viewed but not chosen.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("opmission", 1);
		Game.Start();
		Game.Run("click play", "wait 1");
		Assert.Equal("n done m1", Shown());
		Game.Run("click n");
		Assert.Equal("p n done m2", Shown());
		Game.Run("click n");
		Assert.Equal("p m3", Shown());
		// Stepping back to m2 and choosing it sets the static mission to 2, then loads
		// LevelsScene.
		Game.Run("click p", "click done");
		Assert.Equal(2, MissionScript.mission);
		Assert.Equal("LevelsScene", Application.loadedLevelName);
		Game.Start();
		Game.Run("click play", "click back");
		Assert.Equal("ManuScene", Application.loadedLevelName);
	}

	[Fact]
	public void LevelsUnlockFromProgressAndLoadTheMissionsLevel ()
	{
		for (int mission = 1; mission <= 3; mission++)
		{
			// In each mission's range, this opl leaves exactly levels 1 to 3 enabled and white.
			// Clicking 3 shows the loading child and loads Level plus the mission number, with
			// five enemies.
			Game.Play(mission, 0, (mission - 1) * 10 + 2, 2);
			GameObject[] levels = Game.Find("levels").GetComponent<LevelsScript>().levels;
			Assert.Equal("1 2 3", string.Join(" ", levels.Where(l => l.GetComponent<BoxCollider>().enabled && l.GetComponent<SpriteRenderer>().color.Equals(Color.white)).Select(l => l.name)));
			GameObject loading = Game.Find("levels").transform.FindChild("loading").gameObject;
			Game.Run("click 3");
			Assert.True(loading.activeSelf);
			Assert.Equal("Level" + mission, Application.loadedLevelName);
			Assert.Equal(5, LevelsScript.totalEnemies);
		}
		Game.Play(1, 0);
		Game.Run("click back");
		Assert.Equal("MissionSelect", Application.loadedLevelName);
		// Escape on the levels screen goes back to MissionSelect, as the back button does.
		Game.Run("click done", "wait 1", "escape");
		Assert.Equal("MissionSelect", Application.loadedLevelName);
	}

	static string Shown ()
	{
		// Lists, in a fixed order, which of the six mission buttons exist.
		return string.Join(" ", new[] { "p", "n", "done", "m1", "m2", "m3" }.Where(n => Game.Find(n)));
	}
}
