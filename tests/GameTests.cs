/*
 * Runs the game scene from map 1 and checks where the map is placed, the timer, pausing,
 * restarting, the camera, finishing and the respawn zone. Saved scores come from the PlayerPrefs
 * file that Play writes, seeded by the strings given to Play.Map or Play.From.
 */
using UnityEngine;
using Xunit;

public class GameTests
{
	static GameManagerScript game { get { return Play.Get<GameManagerScript>("GameManager"); } }

	[Fact]
	public void TheChosenMapIsPlacedAtMapPointAndTheTimerCounts()
	{
		Play.Map();
		// MapPoint is moved before the first frame, in which the map is placed, so the finish ends
		// up at (5, 1, 307), which is MapPoint plus (0, 1, 300). The 50 frames of 0.02 s make the
		// 1.0 shown.
		GameObject.Find("MapPoint").transform.position = new Vector3(5, 0, 7);
		Play.Do("frames 1");
		Assert.True(GameObject.Find("Map(Clone)"));
		Assert.Equal("(5.00, 1.00, 307.00)", GameObject.Find("FinishPoint").transform.position.ToString());
		Play.Do("frames 49");
		Assert.Contains("TIME : 1.0", Play.Shown("label"));
	}

	[Fact]
	public void PauseStopsTimeUntilContinueAndQuitGoesToTheMenu()
	{
		Play.Map();
		Play.Do("frames 10", "press PAUSE", "frames 1");
		float time = game.time;
		Vector3 velocity = Play.Get<Rigidbody>("Car").velocity;
		Play.Do("frames 20");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(time, game.time);
		Assert.Equal(velocity, Play.Get<Rigidbody>("Car").velocity);
		Assert.Equal(new[] { "CONTINUE", "QUIT" }, Play.Shown("button"));
		Play.Do("press CONTINUE", "frames 2");
		Assert.True(game.time > time);
		// Quit loads the menu only on the sixth frame and sets the time scale back to 1, so the
		// menu is not left frozen.
		Play.Do("press PAUSE", "frames 2", "press QUIT", "frames 5");
		Assert.Equal("Game", Application.loadedLevelName);
		Play.Do("frames 1");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartReloadsTheMapWithTheTimerAtZero()
	{
		Play.Map();
		Play.Do("frames 30", "press RESTART", "frames 2");
		Assert.Contains("TIME : 0.0", Play.Shown("label"));
		Assert.Equal(0, game.choosenMap);
	}

	[Fact]
	public void TheCameraFollowsTheCarAtTheSlidersHeight()
	{
		Play.Map();
		Play.Do("frames 100");
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		Assert.Equal(-36, camera.z, 3);
		Assert.InRange(camera.y, 15, 17);
		// A click at 1250, 190 sets the height slider to 37.5, and the camera then climbs toward
		// that height.
		Play.Do("click 1250 190", "frames 2");
		Assert.Equal(37.5f, game.heightValue, 3);
		Play.Do("frames 100");
		Assert.InRange(GameObject.Find("Main Camera").transform.position.y, 30, 38.5f);
	}

	[Fact]
	public void TheFinishScoresFruitAndTimeSavesItAndOffersContinueAndTryAgain()
	{
		Play.Map("0=1000");
		Play.Do("frames 50", "contact FinishPoint Car", "frames 1");
		// The expected score is 200 × 31 = 6200 plus 3000000 divided by the run time, rounded. It
		// beats the saved 1000, so it is stored.
		float score = 200 * 31 + Mathf.Round(1 / game.time * 3000000);
		Assert.Equal(score, game.totalScore);
		Assert.Equal((int) score, PlayerPrefs.GetInt("0"));
		Play.Do("frames 1");
		Assert.Contains("SCORE : " + score, Play.Shown("label"));
		Play.Do("press TRY AGAIN", "frames 1");
		Assert.Equal(0, game.time);
		Play.Do("frames 1", "contact FinishPoint Car", "frames 2", "press CONTINUE", "frames 7");
		Assert.Equal("Menu", Application.loadedLevelName);
		Play.Do("frames 1");
		Assert.Contains("TOTAL SCORE : " + PlayerPrefs.GetInt("0"), Play.Shown("label"));
	}

	[Fact]
	public void AFinishSavesOnlyABetterScoreAndOnlyOnceARun()
	{
		Play.Map("0=99999999");
		// A saved 99999999 is not beaten, so it stays. In the second run, the score written at the
		// finish is not written again after the key is reset to 1.
		Play.Do("frames 10", "contact FinishPoint Car", "frames 2");
		Assert.Equal(99999999, PlayerPrefs.GetInt("0"));

		Play.Map();
		Play.Do("frames 10", "contact FinishPoint Car", "frames 2");
		PlayerPrefs.SetInt("0", 1);
		Play.Do("frames 10");
		Assert.Equal(1, PlayerPrefs.GetInt("0"));
	}

	[Fact]
	public void TheRespawnZoneReloadsTheLevelAndKeepsTheChosenMap()
	{
		Play.From(2, "0=50000");
		Play.Do("frames 1", "press 2", "frames 6");
		GameManagerScript before = game;
		// The respawn destroys the old GameManagerScript, so the reference held from before reads
		// as false. On the next frame the reloaded scene brings back the map and map index 1.
		Play.Do("frames 10", "contact Respawn Car", "frames 1");
		Assert.False(before);
		Assert.Equal("Game", Application.loadedLevelName);
		Play.Do("frames 1");
		Assert.True(GameObject.Find("Map(Clone)"));
		Assert.Equal(1, game.choosenMap);
	}
}
