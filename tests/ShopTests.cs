/*
 * Covers the shop and level picker reached from Play: the Shop helper sets a point balance and
 * waits until the Gun Selection scene is showing, and each test then clicks through guns,
 * purchases, the level grid and mode purchases. Results are read from the screen text, the
 * "Scores", "levelunlock", "clear_lvl" and "Zombie" prefs and GunSelection.index.
 */
using UnityEngine;
using Xunit;

public class ShopTests
{
	/// <summary>
	/// Waiting 0.6 seconds covers the loading bar, which shows 0.333 at 0.5 seconds and gives way
	/// to the shop 0.1 seconds later.
	/// </summary>
	static string Shop (int scores)
	{
		Game.New ();
		PlayerPrefs.SetInt ("Scores", scores);
		return Game.Do ("click Play", "wait 0.6");
	}

	[Fact]
	public void PlayLoadsTheShopWithTheFirstGun ()
	{
		Game.New ();
		PlayerPrefs.SetInt ("Scores", 1234);
		Assert.Contains ("loadingFillBar: slider 0\n", Game.Do ("click Play"));
		Assert.Contains ("loadingFillBar: slider 0.333", Game.Do ("wait 0.5"));
		string shop = Game.Do ("wait 0.1");
		Assert.Contains ("== Gun Selection", shop);
		Assert.Contains ("name_txt: \"Pistol\"", shop);
		Assert.Contains ("Speedbar: image fill 0.75", shop);
		Assert.Contains ("score_txt: \"1234\"", shop);
	}

	[Fact]
	public void NextAndPreviousWalkTheGuns ()
	{
		// The first gun has no previous button; the second is locked, costs 3000 and cannot be
		// selected until bought.
		Assert.DoesNotContain ("previous_btn", Shop (0));
		string screen = Game.Do ("click next_btn");
		Assert.Contains ("lock_btn: button", screen);
		Assert.Contains ("buy_btn: button", screen);
		Assert.Contains ("BuyPrice: \"3000\"", screen);
		Assert.Contains ("select_btn: button (not clickable)", screen);
		// Two more steps reach Sniper, the fourth and last gun, where the next button is gone.
		screen = Game.Do ("click next_btn", "click next_btn");
		Assert.Contains ("name_txt: \"Sniper\"", screen);
		Assert.DoesNotContain ("next_btn", screen);
		// Walking back three steps reaches the first gun again, which is free, unlocked and
		// selectable.
		screen = Game.Do ("click previous_btn", "click previous_btn", "click previous_btn");
		Assert.DoesNotContain ("previous_btn", screen);
		Assert.DoesNotContain ("lock_btn", screen);
		Assert.Contains ("BuyPrice: \"0\"", screen);
		Assert.Contains ("select_btn: button\n", screen);
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhenThereAreEnoughPoints ()
	{
		// With 2000 points the 3000 price fails, the message clears within 2 seconds and the
		// balance stays as it was.
		Shop (2000);
		Assert.Contains ("Insufficient Balance", Game.Do ("click next_btn", "click buy_btn"));
		Assert.DoesNotContain ("Status_txt", Game.Do ("wait 2"));
		Assert.Equal (2000, PlayerPrefs.GetInt ("Scores"));
		// With 5000 points the purchase leaves 5000 − 3000 = 2000, and after leaving and
		// re-entering the shop that gun still shows price 0.
		PlayerPrefs.SetInt ("Scores", 5000);
		string screen = Game.Do ("click buy_btn");
		Assert.Contains ("Buy Successfull", screen);
		Assert.Contains ("score_txt: \"2000\"", screen);
		Assert.Contains ("select_btn: button\n", screen);
		Assert.Equal (2000, PlayerPrefs.GetInt ("Scores"));
		screen = Game.Do ("click back", "click Play", "wait 0.6", "click next_btn");
		Assert.Contains ("BuyPrice: \"0\"", screen);
		Assert.Contains ("select_btn: button\n", screen);
	}

	[Fact]
	public void DraggingTurnsTheGunAboutTheVerticalAxis ()
	{
		Assert.Contains ("Pistol: at (0.00, 0.00, 0.00) facing (0.00, 0.00, 0.00)", Shop (0));
		// A drag of 3 turns the gun to 300 degrees about the y axis and leaves its position
		// unchanged.
		Assert.Contains ("Pistol: at (0.00, 0.00, 0.00) facing (0.00, 300.00, 0.00)", Game.Do ("drag Pistol 3"));
	}

	[Fact]
	public void SelectKeepsTheGunAndBackReturnsToTheMenu ()
	{
		Shop (3000);
		// Selecting the bought second gun stores index 1 and opens Level Selection.
		Assert.Contains ("== Level Selection", Game.Do ("click next_btn", "click buy_btn", "click select_btn"));
		Assert.Equal (1, GunSelection.index);
		Shop (0);
		Assert.Contains ("== MainMenu", Game.Do ("click back"));
	}

	[Fact]
	public void LevelPickerOpensLevelsUpToTheUnlockMark ()
	{
		Shop (0);
		// With the unlock mark at 2, level 2 is clickable, level 3 is not, and lock_array 2 shows
		// while lock_array 1 does not.
		PlayerPrefs.SetInt ("levelunlock", 2);
		string screen = Game.Do ("click select_btn");
		Assert.Contains ("level 2: button\n", screen);
		Assert.Contains ("level 3: button (not clickable)", screen);
		Assert.DoesNotContain ("lock_array 1", screen);
		Assert.Contains ("lock_array 2", screen);
		// Clicking locked level 3 is ignored, level 1 stores clear_lvl 1, and its next button
		// becomes clickable after 0.2 seconds.
		Assert.Contains ("next_btn: button (not clickable)", Game.Do ("click level 3", "click level 1"));
		Assert.Equal (1, PlayerPrefs.GetInt ("clear_lvl"));
		Assert.Contains ("next_btn: button\n", Game.Do ("wait 0.2"));
		// Four pages forward reach level 19, and four pages back return to level 0.
		Assert.Contains ("level 19", Game.Do ("click nextBtns", "click nextBtns", "click nextBtns", "click nextBtns"));
		Assert.Contains ("level 0", Game.Do ("click prevBtns", "click prevBtns", "click prevBtns", "click prevBtns"));
	}

	[Fact]
	public void ModesAreBoughtForTenThousandPoints ()
	{
		// 9999 points cannot buy a mode, while 20000 buys both and leaves 0, and the unlocked mode
		// buttons survive going back and returning.
		Shop (9999);
		PlayerPrefs.SetInt ("Zombie", 7);
		Assert.Contains ("zomb_btn: button (not clickable)", Game.Do ("click select_btn", "click buyzombie"));
		Assert.Equal (9999, PlayerPrefs.GetInt ("Scores"));
		PlayerPrefs.SetInt ("Scores", 20000);
		string screen = Game.Do ("click buyzombie", "click buyprisoner");
		Assert.Contains ("zomb_btn: button\n", screen);
		Assert.Contains ("prison_btn: button\n", screen);
		Assert.Contains ("BK_zombie: \"Best Kills = 7\"", screen);
		Assert.DoesNotContain ("lockzombiebtn", screen);
		Assert.Equal (0, PlayerPrefs.GetInt ("Scores"));
		Assert.Contains ("== Gun Selection", Game.Do ("click back"));
		Assert.Contains ("zomb_btn: button\n", Game.Do ("click select_btn"));
	}
}
