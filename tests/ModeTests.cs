/*
 * Plays the zombie and prisoner modes end to end: the Mode helper buys a mode in the level picker
 * and starts it, and the tests then advance time with waits and clicks. They count live objects by
 * name and read GameManager and PlayerPrefs to check spawning, damage, kills, pay and the
 * out-of-bullets end.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ModeTests
{
	/// <summary>
	/// Sets 10000 points so the mode purchase goes through; 0.6 seconds is enough for the shop to
	/// finish loading, and 0.1 more lets the mode scene appear after the loading dots.
	/// </summary>
	static string Mode (string buy, string button)
	{
		Game.New ();
		PlayerPrefs.SetInt ("Scores", 10000);
		Game.Do ("click Play", "wait 0.6", "click select_btn", "click " + buy);
		Assert.Contains ("loading_dot1", Game.Do ("click " + button));
		return Game.Do ("wait 0.1");
	}
	/// <summary>
	/// Matches exact object names, so spawned enemies are counted by their "(Clone)" name.
	/// </summary>
	static int Alive (string name) { return Engine.Live ().Count (g => g.name == name); }
	static GameManager Manager () { return UnityEngine.Object.FindObjectOfType<GameManager> (); }

	[Fact]
	public void EnemiesComeOnlyWhileTheGameRuns ()
	{
		// No zombie comes before Ok; one comes 3.1 seconds after it, pause holds that count
		// through 10 seconds, and 30 seconds after resume there are five.
		Assert.Contains ("== GamePlayZombie", Mode ("buyzombie", "zomb_btn"));
		Game.Do ("wait 5");
		Assert.Equal (0, Alive ("zombie(Clone)"));
		Game.Do ("click Ok", "wait 3.1");
		Assert.Equal (1, Alive ("zombie(Clone)"));
		Game.Do ("click pause", "wait 10");
		Assert.Equal (1, Alive ("zombie(Clone)"));
		Game.Do ("click resume", "wait 30");
		Assert.Equal (5, Alive ("zombie(Clone)"));
	}

	[Fact]
	public void ZombiesBreakTheGateAndTheRunIsPaid ()
	{
		Mode ("buyzombie", "zomb_btn");
		double start = Engine.now;
		Game.Do ("click Ok", "click skip", "wait 3.2");
		for (int shot = 0; shot < 6; shot++)
			Game.Do ("click Fire", "wait 1");
		string screen = Game.Do ("wait 15");
		int kills = Manager ().deadcount;
		Assert.True (kills > 0);
		Assert.Contains ("kills: \"" + kills + "\"", screen);
		// After the first 15 seconds the gate is hurt but still standing, and every fill image
		// shows its health divided by 100.
		Assert.InRange (gate.health, 1, 99);
		Assert.All (Engine.Live ().Where (g => g.name == "fill"), g => Assert.Equal (gate.health / 100, g.GetComponent<Image> ().fillAmount));
		screen = Game.Do ("wait 40");
		// Pay is kills squared times 5 over elapsed 30-second blocks; with 4 kills and 60 seconds,
		// blocks is about 2.0007 and pay about 79.97, so 78 to 80 is accepted to absorb rounding.
		float blocks = (float)(Engine.now - start + 0.02) / 30;
		int earned = PlayerPrefs.GetInt ("Scores");
		Assert.InRange (earned, (int)(kills * 5 * kills / blocks) - 1, (int)(kills * 5 * kills / blocks) + 1);
		Assert.Contains ("status: \"You Have Earn $ " + earned + "\"", screen);
		Assert.Contains ("status1: \"You Killed " + kills + " Zombies\"", screen);
		Assert.Equal (kills, PlayerPrefs.GetInt ("Zombie"));
		// The best kill count saved under "Zombie" shows again in the level picker on a later
		// visit.
		Game.Do ("click home", "wait 0.1", "click Play", "wait 0.6");
		Assert.Contains ("BK_zombie: \"Best Kills = " + kills + "\"", Game.Do ("click select_btn"));
	}

	[Fact]
	public void GuardsShootThePrisonerAndThePlayerShootsThem ()
	{
		Assert.Contains ("prisoner:", Mode ("buyprisoner", "prison_btn"));
		Game.Do ("click Ok", "click skip", "wait 3.6");
		// The prisoner drops from 90 to 80 health over 2 more seconds, and one shot then raises
		// deadcount to 1.
		Player1 prisoner = Game.Find<Player1> ("prisoner");
		Assert.Equal (90, prisoner.health);
		Assert.Equal (0, Alive ("rpg(Clone)"));
		Game.Do ("wait 2");
		Assert.Equal (80, prisoner.health);
		Game.Do ("click Fire", "wait 1.5");
		Assert.Equal (1, Manager ().deadcount);
	}

	[Fact]
	public void RunningOutOfRoundsEndsEitherMode ()
	{
		// Each tuple holds the mode purchase, its start button, the action taken after the loss
		// and the text that action must lead to.
		foreach (var (buy, button, then, scene) in new [] { ("buyzombie", "zomb_btn", "click restart", "tit: \"Zombie Mode\""), ("buyprisoner", "prison_btn", "click home", "== MainMenu") }) {
			Mode (buy, button);
			Game.Do ("click Ok", "click skip");
			// Thirty shots use up every round, and the out-of-bullets message appears within 3
			// seconds.
			for (int shot = 0; shot < 30; shot++)
				Game.Do ("click Fire");
			Assert.Contains ("gameovertxt: \"You Are Out Of Bullets\"", Game.Do ("wait 3"));
			Assert.Contains (scene, Game.Do (then, "wait 0.1"));
		}
	}
}
