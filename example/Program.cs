// Does Unity's part: builds the scene as the inspector would, calls Start, turns commands into clicks.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static Slots Scene()
	{
		// Symbol i pays i+1, 5(i+1) and 20(i+1) at payout indexes 2 to 4, so Seven pays 5, 25 and
		// 100.
		string[] names = { "Cherry", "Lemon", "Bell", "Bar", "Seven" };
		// Five reels of three rows each; a line's order gives, for each reel, the row it reads.
		Slots slots = new Slots
		{
			moneyText = new Text(),
			betText = new Text(),
			totalBetText = new Text(),
			winText = new Text(),
			deInteractibles = new[] { new Button(), new Button(), new Button() }, // spin, bet up, bet down
			snd_spin = new AudioSource { name = "spin" },
			snd_win = new AudioSource { name = "win" },
			bets = new[] { 1, 2, 5, 10, 20, 50, 100, 200, 500 },
			symbols = names.Select((name, i) => new Slots.Symbol { name = name, sprite = new Sprite { name = name }, payouts = new[] { 0, 0, i + 1, 5 * (i + 1), 20 * (i + 1) } }).ToArray(),
			lines = new[]
			{
				new Slots.Line { name = "top", order = new[] { 0, 0, 0, 0, 0 } },
				new Slots.Line { name = "middle", order = new[] { 1, 1, 1, 1, 1 } },
				new Slots.Line { name = "bottom", order = new[] { 2, 2, 2, 2, 2 } },
				new Slots.Line { name = "V", order = new[] { 0, 1, 2, 1, 0 } },
				new Slots.Line { name = "inverted V", order = new[] { 2, 1, 0, 1, 2 } }
			},
			reels = Enumerable.Range(1, 5).Select(i => new Slots.Reel { images = new[] { new Image(), new Image(), new Image() }, indexes = new int[3] }).ToArray()
		};
		// Start is private and reads the fields above, so it is invoked by reflection only after
		// they are set.
		typeof(Slots).GetMethod("Start", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(slots, null);
		return slots;
	}

	static void Main()
	{
		Slots slots = Scene();
		string command = "";
		// Command starts empty, so the first pass only draws; input ends at end of stream, and
		// unknown commands just redraw.
		do
		{
			if(command == "spin")
				slots.Spin();
			else if(command == "+" || command == "-")
				slots.ChangeBet(command == "+");
			// Each row shows every reel's sprite name padded to six, the length of the longest
			// name, so the columns line up.
			for(int row = 0; row < 3; row++)
				Console.WriteLine(string.Join(" ", slots.reels.Select(reel => reel.images[row].sprite.name.PadRight(6))));
			Console.WriteLine(string.Join("  ", slots.moneyText.text, slots.betText.text, slots.totalBetText.text, slots.winText.text));
		}
		while((command = Console.ReadLine()) != null);
	}
}
