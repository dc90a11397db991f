using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Slots : MonoBehaviour
{
	[System.Serializable]
	public class Symbol
	{
		public string name;
		public Sprite sprite;
		public int[] payouts;
	}

	[System.Serializable]
	public class Line
	{
		public string name;
		/// <summary>
		/// Each entry is a row index into that reel's indexes, so it must stay below the visible
		/// rows.
		/// </summary>
		public int[] order; // always 5 long, len of reels[]
	}

	[System.Serializable]
	public class Reel
	{
		public string name;
		public Image[] images; // 3 at a time in a reel
		public int[] indexes; // 3 at a time in a reel
	}

	// --- Inspector ---

	public Text moneyText;
	public Text betText;
	public Text totalBetText;
	public Text winText;

	public Button[] deInteractibles; // enable/disable interactible

	public AudioSource snd_spin;
	public AudioSource snd_win;

	public int[] bets; // always symmetric on each side
	int betIndex;

	public Symbol[] symbols;
	public Line[] lines;
	public Reel[] reels;

	int money;
	int bet;
	int totalBet;

	// --- Methods ---

	void Start()
	{
		if(PlayerPrefs.HasKey("money"))
		{
			money = PlayerPrefs.GetInt("money");
		}
		else
		{
			money = 100000;
			PlayerPrefs.SetInt("money", money);
		}

		// Generate first slots
		Gen();

		// Setup bet
		SetBet(4);
	}

	public void Spin()
	{
		if(money >= totalBet)
			StartCoroutine(SpinProcess());
	}

	IEnumerator SpinProcess()
	{
		// Play sound
		snd_spin.Play();

		// Pay
		money -= totalBet;
		PlayerPrefs.SetInt("money", money);

		RefreshUI();

		// One button push at a time
		foreach(Button btn in deInteractibles)
			btn.interactable = false;

		// 15 redraws at 0.1s gives about 1.5 seconds of spinning. Only the last draw is scored.
		for(int i = 0; i < 15; i++)
		{
			Gen();
			yield return new WaitForSeconds(0.1f);
		}

		foreach(Button btn in deInteractibles)
			btn.interactable = true;

		// Calc winnings
		int win = Win();

		// Win, add to winning and save
		if(win > 0)
		{
			// Play victory sound
			snd_win.Play();

			money += win;
			PlayerPrefs.SetInt("money", money);
		}

		winText.text = "WIN: " + win.ToString("C0");

		RefreshUI();
	}

	void RefreshUI()
	{
		moneyText.text = money.ToString("C0");
		betText.text = "BET " + bet.ToString("C0");
		totalBetText.text = "TOTAL " + totalBet.ToString("C0");
	}

	public void ChangeBet(bool plus)
	{
		int i = plus ? betIndex + 1 : betIndex - 1;
		if(i >= 0 && i < bets.Length)
			SetBet(i);
	}

	void SetBet(int index)
	{
		betIndex = index;
		bet = bets[index];
		// Every line is bet on, so for example 10 per line on 20 lines costs 200.
		totalBet = (bet * lines.Length);
		RefreshUI();
	}

	/// <summary>
	/// Checks each line from the leftmost reel only. total starts at -1, so a run of n matching
	/// symbols reads payouts[n-1]. Each symbol's payouts needs one entry per reel in a line, or a
	/// full run indexes past the end.
	/// </summary>
	int Win()
	{
		int value = 0;

		// Loop all lines
		for(int i = 0; i < lines.Length; i++)
		{
			// First column
			int first = reels[0].indexes[lines[i].order[0]];

			// Check matching left to right, because left most are multiplied
			int total = -1;
			// Reel j is read for line position j, so order must not be longer than reels.
			for(int j = 0; j < lines[i].order.Length; j++)
			{
				if(reels[j].indexes[lines[i].order[j]] == first)
					total++;
				else
					break;
			}

			// Get payouts
			int payout = bet * symbols[first].payouts[total];

			// Add to win
			if(payout > 0)
			{
				value += payout;

				Debug.Log("Line " + lines[i].name + " pays " + payout.ToString("C0"));
			}
		}

		return value;
	}

	void Gen()
	{
		foreach(Reel reel in reels)
		{
			// Each images
			for(int i = 0; i < reel.images.Length; i++)
			{
				int index = Random.Range(0, symbols.Length);
				reel.indexes[i] = index;
				reel.images[i].sprite = symbols[index].sprite;
			}
		}
	}
}
