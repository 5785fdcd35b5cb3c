/*
 * Drives the main menu through the Game and Engine helpers: each test starts from Game.New, sends
 * command strings with Game.Do and checks the returned screen text, PlayerPrefs and Unity
 * settings. Game.Restart is used to check that the name, sound and quality choices hold on the
 * next start.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	[Fact]
	public void NamePanelShowsOnceAndClosesForTwoLetters ()
	{
		// One letter leaves the name panel up; two letters close it, and after Restart the panel
		// does not return.
		Assert.Contains ("nameok: button", Game.New ());
		Assert.Contains ("nameok", Game.Do ("type name A", "click nameok"));
		Assert.DoesNotContain ("nameok", Game.Do ("type name Al", "click nameok"));
		Assert.DoesNotContain ("nameok", Game.Restart ());
		Game.New ();
		// The guest button also closes the panel, and the edit-name dialog keeps the same
		// two-letter rule, with cancel closing it unchanged.
		Assert.DoesNotContain ("nameok", Game.Do ("click nameguest"));
		Assert.Contains ("editnameconfirm", Game.Do ("click editname", "type EditName B", "click editnameconfirm"));
		Assert.DoesNotContain ("editnameconfirm", Game.Do ("type EditName Bo", "click editnameconfirm"));
		Assert.DoesNotContain ("editnameconfirm", Game.Do ("click editname", "click editnamecancel"));
	}

	[Fact]
	public void SoundChoiceTurnsTheListenerAndHoldsOnTheNextStart ()
	{
		Game.New ();
		string screen = Game.Do ("click ShowOptions", "click offbtn");
		Assert.Contains ("listener off", screen);
		// The trailing newline makes sure Onbtn has no "(not clickable)" suffix: the chosen sound
		// button is disabled and the other stays live.
		Assert.Contains ("Onbtn: button\n", screen);
		Assert.Contains ("offbtn: button (not clickable)", screen);
		// Choosing off stores 1 under "sound" and choosing on stores 0, and the stored value
		// decides the listener state after Restart.
		Assert.Equal (1, PlayerPrefs.GetInt ("sound"));
		Assert.Contains ("listener off", Game.Restart ());
		screen = Game.Do ("click ShowOptions", "click Onbtn");
		Assert.Contains ("Onbtn: button (not clickable)", screen);
		Assert.Equal (0, PlayerPrefs.GetInt ("sound"));
		Assert.Contains ("listener on", Game.Restart ());
	}

	[Fact]
	public void QualityButtonsSetTheLevelAndGreyTheChoice ()
	{
		Game.New ();
		// Each pair maps a button to the quality level it must set, so Low gives 1, Medium 2 and
		// High 3; the chosen button is greyed to an image colour starting at 0.500.
		foreach (var (button, level) in new [] { ("LowQualityBtn", 1), ("MediumQualityBtn", 2), ("HighQualityBtn", 3) }) {
			Assert.Contains (button + ": button, image RGBA(0.500", Game.Do ("click ShowOptions", "click " + button));
			Assert.Equal (level, QualitySettings.GetQualityLevel ());
		}
		Game.Do ("click LowQualityBtn");
		// The options screen is appended to the restart text because the quality buttons only show
		// once options are open again.
		Assert.Contains ("LowQualityBtn: button, image RGBA(0.500", Game.Restart () + Game.Do ("click ShowOptions"));
		Assert.Equal (1, QualitySettings.GetQualityLevel ());
	}

	[Fact]
	public void AutoAdaptKeepsOneAdaptQualityThatFollowsTheFrameRate ()
	{
		// Clears prefs and the engine by hand instead of Game.New so the scene can be loaded twice
		// with AutoAdapt set before options are opened.
		PlayerPrefs.DeleteAll ();
		Engine.Reset ();
		Scenes.Register ();
		// With AutoAdapt on, the quality buttons stay hidden, and loading the scene twice still
		// leaves exactly one live AdaptQuality object.
		for (int start = 0; start < 2; start++) {
			Engine.Load (0);
			UnityEngine.Object.FindObjectOfType<MainMenu> ().AutoAdapt = true;
			Assert.DoesNotContain ("QualityBtn", Game.Do ("click ShowOptions"));
		}
		Assert.Single (Engine.Live (), g => g.GetComponent<AdaptQuality> ());
		// A target of 20 frames per second gives level 3 after 3 seconds, and a target of 60 gives
		// level 4 after 5 more.
		Application.targetFrameRate = 20;
		Game.Do ("wait 3");
		Assert.Equal (3, QualitySettings.GetQualityLevel ());
		Application.targetFrameRate = 60;
		Game.Do ("wait 5");
		Assert.Equal (4, QualitySettings.GetQualityLevel ());
	}

	[Fact]
	public void VolumeSlidersSetTheMixer ()
	{
		// The volume sliders stay hidden until options are opened; each slide value shows up
		// unchanged in the mixer line.
		Assert.DoesNotContain ("MasterVolSlider", Game.New ());
		string screen = Game.Do ("click ShowOptions", "slide MasterVolSlider -10", "slide MusicVolSlider -20", "slide SfxVolSlider -30");
		Assert.Contains ("mixer: masterVol -10, musicVol -20, sfxVol -30", screen);
	}

	[Fact]
	public void MoreAndRateOpenTheAddresses ()
	{
		Game.New ();
		// Console output is captured while More and Rate are clicked, then stdout is restored with
		// AutoFlush so later test output still appears.
		var output = new StringWriter ();
		Console.SetOut (output);
		Game.Do ("click More", "click Rate");
		Console.SetOut (new StreamWriter (Console.OpenStandardOutput ()) { AutoFlush = true });
		Assert.Contains ("opens " + AppController.Instance.MoreGames + "\n", output.ToString ());
		Assert.Contains ("opens " + AppController.Instance.RateUs + "\n", output.ToString ());
	}
}
