using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays one lottery round as a player would, doing the host's part: builds the menu's ticket
/// button, taps it, taps the picked numbers and the start button, runs frames until the end menu
/// shows, and prints what the game shows.
/// Arguments: the numbers to pick, then Key=Value pairs saved into PlayerPrefs (the saved game),
/// then the ticket price (20, 50, 100, 250, 500 or 1000; 20 when not given).
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		List<int> picks = args.TakeWhile(a => !a.Contains('=')).Select(int.Parse).ToList();
		string[] pairs = args.Skip(picks.Count).TakeWhile(a => a.Contains('=')).ToArray();
		int price = args.Length > picks.Count + pairs.Length ? int.Parse(args[picks.Count + pairs.Length]) : 20;
		foreach (string[] pair in pairs.Select(p => p.Split('=', 2)))
		{
			if (int.TryParse(pair[1], out int number))
				PlayerPrefs.SetInt(pair[0], number);
			else
				PlayerPrefs.SetString(pair[0], pair[1]);
		}

		Console.WriteLine($"Coins before: {PlayerPrefs.GetInt("TCoins")}");
		Console.WriteLine($"Ticket price: {price}");
		BuyLotteryTicket ticket = null;
		Host.Load(() => ticket = LotteryScene.TicketButton(price));
		UITap.Tap(ticket.gameObject);
		Host.Step();
		if (Application.loadedLevelName != LotteryScene.Level)
		{
			Console.WriteLine("The lottery did not open: too few coins for the ticket.");
			Console.WriteLine($"Coins after: {PlayerPrefs.GetInt("TCoins")}");
			return;
		}

		Host.Step();
		foreach (int pick in picks)
		{
			SelectNumberButton button = LotteryScene.numbers.FirstOrDefault(b => b.number == pick);
			if (button != null)
				UITap.Tap(button.gameObject);
		}
		Host.Step();
		Console.WriteLine($"Picks: {string.Join(" ", picks)}");
		Console.WriteLine($"Buttons selected: {Selected(b => b.isSelected)}");
		UITap.Tap(LotteryScene.start.gameObject);
		for (int frame = 0; frame < 5000 && !LotteryScene.endMenu.activeSelf; frame++)
			Host.Step();
		if (!SelectNumberButton.gameStarted)
		{
			Console.WriteLine("The draw did not start: the start button takes exactly four picks.");
			return;
		}

		GenerateRandomNumbers draw = LotteryScene.draw;
		string[] balls = { draw.firstBallLabel.text, draw.secondBallLabel.text, draw.thirdBallLabel.text, draw.fourthBallLabel.text };
		Console.WriteLine($"Drawn balls: {string.Join(" ", balls)}");
		Console.WriteLine($"Matches: {GameManager.amountOfCoincideces}");
		Console.WriteLine($"Winner sprite on: {Selected(b => b.GetComponent<UISprite>().spriteName == "wner")}");
		Console.WriteLine($"Prize label: {LotteryScene.prizeLabel.GetComponent<UILabel>().text}");
		Console.WriteLine($"Result sprite: {LotteryScene.resultSprite.GetComponent<UISprite>().spriteName}");
		Console.WriteLine($"Coins after: {PlayerPrefs.GetInt("TCoins")}");
	}

	static string Selected(Func<SelectNumberButton, bool> shows)
	{
		string list = string.Join(" ", LotteryScene.numbers.Where(shows).Select(b => b.number));
		return list == "" ? "none" : list;
	}
}
