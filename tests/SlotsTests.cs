/*
 * Checks Slots through the scene that Program builds, asserting on its texts and buttons, and
 * calls Win by reflection in one case. Money persists in money.pref in the working folder, so each
 * test first deletes or writes that file. Building a second scene after a spin reads the file
 * again, which shows what was saved.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

// The tests share the prefs file, so they stay in one class.
public class SlotsTests
{
	static Slots Fresh()
	{
		// Without this, money saved by an earlier test would change the starting balance; the
		// first test expects 100000 when no key exists.
		File.Delete("money.pref");
		return Program.Scene();
	}

	[Fact]
	public void StartGivesMoneyMiddleBetAndDrawsReels()
	{
		Slots slots = Fresh();
		Assert.Equal(100000.ToString("C0"), slots.moneyText.text);
		// bets[4] is 20, the middle of the nine stakes, so the total over five lines is 100.
		Assert.Equal("BET " + slots.bets[4].ToString("C0"), slots.betText.text);
		Assert.Equal("TOTAL " + (slots.bets[4] * slots.lines.Length).ToString("C0"), slots.totalBetText.text);
		Assert.All(slots.reels.SelectMany(reel => reel.images), image => Assert.NotNull(image.sprite));
	}

	[Fact]
	public void ChangeBetStopsAtTheLowest()
	{
		Slots slots = Fresh();
		// Four steps down reach bets[0]; the fifth shows the index stays at the bottom, so one
		// step up gives bets[1], a total of 10.
		for(int i = 0; i < 5; i++)
			slots.ChangeBet(false);
		Assert.Equal("BET " + slots.bets[0].ToString("C0"), slots.betText.text);
		slots.ChangeBet(true);
		Assert.Equal("TOTAL " + (slots.bets[1] * slots.lines.Length).ToString("C0"), slots.totalBetText.text);
	}

	[Fact]
	public void SpinWithOneSymbolPaysEveryLineAndSaves()
	{
		Slots slots = Fresh();
		// With a single symbol every cell matches, so all five lines pay payouts[4] = 20 per unit:
		// 100 staked wins 2000, leaving 101900.
		slots.symbols = slots.symbols.Take(1).ToArray();
		slots.Spin();
		int totalBet = slots.bets[4] * slots.lines.Length, win = totalBet * slots.symbols[0].payouts[4];
		Assert.Equal((100000 - totalBet + win).ToString("C0"), slots.moneyText.text);
		Assert.Equal("WIN: " + win.ToString("C0"), slots.winText.text);
		// The stub's StartCoroutine runs the spin to its end before Spin returns, so the buttons
		// are already enabled again.
		Assert.All(slots.deInteractibles, button => Assert.True(button.interactable));
		Assert.Equal(slots.moneyText.text, Program.Scene().moneyText.text);
	}

	[Fact]
	public void WinPaysOnlyTheLeftRun()
	{
		Slots slots = Fresh();
		// Reels' rows: the top line's run breaks at reel 4; no other line starts a pair.
		int[][] layout = { new[] { 1, 0, 3 }, new[] { 1, 2, 4 }, new[] { 1, 0, 0 }, new[] { 2, 0, 0 }, new[] { 1, 0, 0 } };
		for(int i = 0; i < 5; i++)
			slots.reels[i].indexes = layout[i];
		object win = typeof(Slots).GetMethod("Win", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(slots, null);
		Assert.Equal(slots.bets[4] * slots.symbols[1].payouts[2], win);
	}

	[Fact]
	public void LostSpinIsSavedAndShortMoneyCannotSpin()
	{
		File.WriteAllText("money.pref", "150");
		Slots slots = Program.Scene();
		// All payouts are zero, so 150 drops to 50 after the first spin and the second cannot
		// stake 100.
		slots.symbols = new[] { new Slots.Symbol { payouts = new int[5] } };
		slots.Spin();
		slots.Spin();
		Assert.Equal(50.ToString("C0"), Program.Scene().moneyText.text);
	}
}
