/*
 * Plays career levels end to end through the Game helper's typed commands and checks the printed
 * screen, the saved PlayerPrefs and the live objects tagged Enemy. Every test starts from
 * Game.New, directly or through Level, which clears PlayerPrefs and restarts the engine, so no
 * test leans on another's progress. Tests run one at a time because they all drive the same static
 * engine.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CareerTests
{
	/// <summary>
	/// Unlocks up to the given zero-based level before Career picks it, then clicks past the Ok and
	/// skip prompts; level 0 is shown as "Level 1".
	/// </summary>
	static string Level (int level)
	{
		Game.New ();
		PlayerPrefs.SetInt ("levelunlock", level);
		Game.Career (level);
		return Game.Do ("click Ok", "click skip");
	}
	static int Soldiers () { return Engine.Live ().Count (g => g.tag == "Enemy"); }

	[Fact]
	public void OkStartsTheLevelWithTheGunChosenInTheShop ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("Gun3", 1);
		// With Gun3 set to 1, two next_btn clicks and select_btn pick the third gun, which shows
		// below as Shotgun with 15 rounds.
		Game.Do ("click Play", "wait 0.6", "click next_btn", "click next_btn", "click select_btn", "click level 0", "wait 0.2");
		Assert.Contains ("loading_dot1: \".\"", Game.Do ("click next_btn"));
		string screen = Game.Do ("wait 0.1");
		Assert.Contains ("tit: \"Level 1\"", screen);
		Assert.Contains ("msg: \"Stop the 5 soldiers", screen);
		screen = Game.Do ("click Ok");
		Assert.Contains ("time_txt: \"01 : 29\"", screen);
		Assert.Contains ("bullets: \"15\"", screen);
		Assert.Contains ("killtext: \"5\"", screen);
		// The level asks for 5 kills, yet only 4 Enemy objects are alive right after Ok, so the
		// soldiers do not all come at once.
		Assert.Equal (4, Soldiers ());
		Game.Do ("wait 2.5");
		Gun gun = Game.Find<Player> ("Player").GetComponentInChildren<Gun> ();
		Assert.Equal ("Shotgun", gun.name);
		Assert.Equal (15, gun.AmmoPack);
	}

	[Fact]
	public void ShootingKillsASoldierAndBringsTheNext ()
	{
		// One Fire takes the rounds from 15 to 14; a second later killtext goes from 5 to 4,
		// soldier 0 is gone and soldier 4 has come in.
		Assert.Contains ("bullets: \"14\"", Level (0) + Game.Do ("click Fire"));
		string screen = Game.Do ("wait 1");
		Assert.Contains ("killtext: \"4\"", screen);
		Assert.DoesNotContain ("soldier 0:", screen);
		Assert.Contains ("soldier 4:", screen);
		Assert.Contains ("CrosshairZoom: image", Game.Do ("click Zoom"));
		Assert.DoesNotContain ("CrosshairZoom", Game.Do ("click Zoom"));
		// Vertical held at 1 for one second moves the Player from the origin to z 5.10; Mouse X
		// held at 1 for one second then turns it to 91.80 about y without moving it.
		Assert.Contains ("Player: at (0.00, 0.00, 5.10)", Game.Do ("axis Vertical 1", "wait 1", "axis Vertical 0"));
		Assert.Contains ("Player: at (0.00, 0.00, 5.10) facing (0.00, 91.80, 0.00)", Game.Do ("axis Mouse X 1", "wait 1", "axis Mouse X 0"));
	}

	[Fact]
	public void KillingEverySoldierCompletesTheLevel ()
	{
		Level (0);
		// At most 15 shots, each followed by 0.6 of waiting, and the loop stops early once
		// Soldiers() reaches 0.
		for (int shot = 0; shot < 15 && Soldiers () > 0; shot++)
			Game.Do ("click Fire", "wait 0.6");
		string screen = Game.Do ("wait 2");
		Assert.Contains ("box_lvlCom: image", screen);
		Assert.Equal (2000, PlayerPrefs.GetInt ("Scores"));
		Assert.Equal (5, PlayerPrefs.GetInt ("kills"));
		Assert.Equal (1, PlayerPrefs.GetInt ("levelunlock"));
		Assert.Contains ("tit: \"Level 2\"", Game.Do ("click NextLevel", "wait 0.1"));
		Game.Do ("click Ok", "click skip");
		for (int shot = 0; shot < 15 && Soldiers () > 0; shot++)
			Game.Do ("click Fire", "wait 0.6");
		Assert.Contains ("tit: \"Level 2\"", Game.Do ("wait 2", "click restart_lvlcomp", "wait 0.1"));
	}

	[Fact]
	public void ReplayingAndFinishingTheLastLevel ()
	{
		Level (19);
		// Level index 19 sits on the fourth page of the picker (19 / 5 = 3 nextBtns clicks) and
		// gets a cap of 33 shots.
		for (int shot = 0; shot < 33 && Soldiers () > 0; shot++)
			Game.Do ("click Fire", "wait 0.6");
		Assert.Contains ("lastlvl_box", Game.Do ("wait 2"));
		Level (0);
		for (int shot = 0; shot < 15 && Soldiers () > 0; shot++)
			Game.Do ("click Fire", "wait 0.6");
		Assert.Contains ("tit: \"Level 1\"", Game.Do ("wait 2", "click restart_lvlcomp", "wait 0.1"));
	}

	[Fact]
	public void RunningOutOfRoundsEndsTheGame ()
	{
		Level (0);
		// The Player turns for two seconds and then fires all 15 rounds. The game-over box comes
		// between 2.9 and 3.0 of waiting, with timeScale left at 0.
		Game.Do ("axis Mouse X 1", "wait 2", "axis Mouse X 0");
		for (int shot = 0; shot < 15; shot++)
			Game.Do ("click Fire");
		Assert.DoesNotContain ("box_gameover", Game.Do ("wait 2.9"));
		Assert.Contains ("gameovertxt: \"You Are Out Of Bullets\"", Game.Do ("wait 0.1"));
		Assert.Equal (0, Time.timeScale);
		Assert.Contains ("killtext: \"\"", Game.Do ("click restart", "wait 0.1"));
	}

	[Fact]
	public void ASoldierAtTheTargetPointFailsTheLevel ()
	{
		Level (0);
		Game.Do ("axis Horizontal 1", "wait 6", "axis Horizontal 0");
		Assert.Contains ("gameovertxt: \"enemy reached to its target point\"", Game.Do ("wait 14"));
	}

	[Fact]
	public void SoldiersBlowsKillThePlayer ()
	{
		Level (0);
		Assert.Contains ("gameovertxt: \"you have been killed, try again !!\"", Game.Do ("wait 25"));
		Assert.Contains ("== MainMenu", Game.Do ("click home", "wait 0.1"));
	}

	[Fact]
	public void TheClockRunningOutEndsTheGameAtOnce ()
	{
		Level (0);
		// time_arr[0] of the found GameManager is set to 2 before Ok, and the out-of-time message
		// comes between 0.9 and 1.1 after Ok.
		Engine.Load (3);
		UnityEngine.Object.FindObjectOfType<GameManager> ().time_arr [0] = 2;
		Game.Do ("wait 0.02", "click Ok");
		Assert.DoesNotContain ("box_gameover", Game.Do ("wait 0.9"));
		Assert.Contains ("gameovertxt: \"beat the clock next time !!\"", Game.Do ("wait 0.2"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void FiveRocketsOnTheHelicopterEndTheGame ()
	{
		// The game ends between 8 and 12 of waiting while the Player's health is still above 0.
		Level (1);
		Assert.DoesNotContain ("box_gameover", Game.Do ("wait 8"));
		Assert.Contains ("box_gameover", Game.Do ("wait 4"));
		Assert.True (Game.Find<Player> ("Player").health > 0);
	}

	[Fact]
	public void TheRocketSoldierHitOnceDiesOnce ()
	{
		Assert.Contains ("killtext: \"4\"", Level (1) + Game.Do ("click Fire", "wait 1"));
	}

	[Fact]
	public void PauseStopsTheClockAndThePlayer ()
	{
		Level (0);
		// The time_txt line read right after pausing must be unchanged two seconds later. While
		// paused, Vertical input leaves the Player at the origin and the bg volume is 0.2.
		string time = Game.Do ("wait 1", "click pause").Split ('\n').First (l => l.StartsWith ("time_txt"));
		Assert.Contains (time, Game.Do ("wait 2"));
		Assert.Contains ("box_pause: image", Game.Do ("axis Vertical 1", "wait 1", "axis Vertical 0"));
		Assert.Equal (0.2f, Game.Find<AudioSource> ("bg").volume);
		Assert.Contains ("Player: at (0.00, 0.00, 0.00)", Game.Do ("show"));
		Assert.DoesNotContain ("box_pause", Game.Do ("click resume", "wait 1"));
		Assert.DoesNotContain (time, Game.Do ("show"));
		Assert.Equal (1, Game.Find<AudioSource> ("bg").volume);
		Assert.Contains ("box_pause", Game.Do ("key UpArrow"));
		Assert.DoesNotContain ("box_pause", Game.Do ("key DownArrow"));
	}

	[Fact]
	public void QualitySliderSetsAndKeepsTheLevel ()
	{
		Level (0);
		// Setting the qual slider to 1 gives quality level 2, and both survive going home and
		// entering the level again.
		Game.Do ("click pause", "slide qual 1");
		Assert.Equal (2, QualitySettings.GetQualityLevel ());
		Game.Do ("click home", "wait 0.1");
		Game.Career (0);
		Assert.Contains ("qual: slider 1", Game.Do ("click pause"));
		Assert.Equal (2, QualitySettings.GetQualityLevel ());
	}

	[Fact]
	public void TheJeepDrivesToTheTargetPointAndFailsTheLevel ()
	{
		Level (2);
		Transform wheel = Game.Find<rot> ("wheel").transform;
		Vector3 start = wheel.position;
		Game.Do ("wait 1");
		Assert.NotEqual (start, wheel.position);
		Assert.NotEqual (0, wheel.localRotation.eulerAngles.x);
		Assert.Contains ("gameovertxt: \"enemy reached to its target point\"", Game.Do ("wait 12"));
		Assert.True (Game.Find<Player> ("Player").health > 0);
	}
}
