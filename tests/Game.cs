using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Drives the example's scenes with the commands a player types.
static class Game
{
	// A first start: no PlayerPrefs yet.
	public static string New ()
	{
		PlayerPrefs.DeleteAll ();
		return Restart ();
	}
	// The program started again, with the PlayerPrefs it saved.
	public static string Restart ()
	{
		Engine.Reset ();
		GunSelection.index = LevelSelection.lvl = GameManager.status_no = 0;
		Program.Start ();
		return Program.Screen ();
	}
	public static string Do (params string[] commands)
	{
		return commands.Aggregate ("", (screen, command) => Program.Do (command));
	}
	public static T Find<T> (string name) where T : Component
	{
		return Engine.Live ().Where (g => g.name == name).Select (g => g.GetComponent<T> ()).First (c => c);
	}
	// From the main menu through the shop and the level picker into a career level.
	public static string Career (int level)
	{
		Do ("click Play", "wait 0.6", "click select_btn");
		for (int page = 0; page < level / 5; page++)
			Do ("click nextBtns");
		return Do ("click level " + level, "wait 0.2", "click next_btn", "wait 0.1");
	}
}
