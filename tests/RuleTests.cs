/*
 * Checks the game's rules for bullets and slow motion: the order in which a bullet calls its
 * preset, the end of a bullet that meets nothing, and how AS_ActionCamera's two slow-motion calls
 * set Time.timeScale.
 */
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void BulletTellsItsPresetEachStageOnceInOrderAndItsHitKills ()
	{
		// The static list outlives each Game.Play, so it is cleared first.
		Recorder.calls.Clear();
		Game.Play(1, 1, preset: "Recorder");
		EnemiesmoveAi enemy = Game.All<EnemiesmoveAi>()[0];
		Game.Aim(enemy.transform.position);
		Game.Run("click play", "wait 60");
		Assert.Equal(new[] { "Shoot", "FirstDetected", "TargetDetected", "TargetHited" }, Recorder.calls);
		Assert.Equal(0, enemy.health);
		Assert.Equal(1, GAMEStates.killedEnimies);
	}

	[Fact]
	public void BulletThatMeetsNothingGoesAfterItsTime ()
	{
		Game.Play(1, 1);
		// Holding aim to one side for 300 waits turns the player off every target. The bullet
		// still exists 140 waits after the shot and is gone by 160.
		Game.Run("aim 1 0", "wait 300", "aim 0 0", "click play", "wait 140");
		Assert.NotNull(Game.Find("bullet(Clone)"));
		Game.Run("wait 20");
		Assert.Null(Game.Find("bullet(Clone)"));
	}

	[Fact]
	public void SlowMotionHoldsOverTheLevelsResetAndEndsAfterItsSpan ()
	{
		Game.Play(1, 1);
		AS_ActionCamera cam = Game.All<AS_ActionCamera>()[0];
		// SlowmotionNow holds 0.1 through 45 waits and has ended by 55. Slowmotion instead eases
		// down, sitting between the two values after one wait and reaching 0.5 by 21.
		cam.SlowmotionNow(0.1f, 1);
		Game.Run("wait 45");
		Assert.Equal(0.1f, Time.timeScale);
		Game.Run("wait 10");
		Assert.Equal(1, Time.timeScale);
		cam.Slowmotion(0.5f, 1);
		Game.Run("wait 1");
		Assert.InRange(Time.timeScale, 0.51f, 0.99f);
		Game.Run("wait 20");
		Assert.Equal(0.5f, Time.timeScale);
	}
}
