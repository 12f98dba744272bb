/*
 * Drives the lottery flow end to end. Open saves coins and language, taps a ticket button of the
 * given price and reports whether the lottery level loaded. Pick taps number buttons, and
 * PlayRound chooses a set count of drawn balls, starts the round and steps until the end menu
 * shows. The tests then check coins, sprites, colors, labels and sounds against the number of
 * matches. Drawn reads the draw from static fields of GenerateRandomNumbers, and the tests read it
 * after Open or after generate4RandomNumbers has run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LotteryTests : HostTest
{
	static SelectNumberButton[] Numbers => LotteryScene.numbers;
	static string Sprite(Component c) => c.GetComponent<UISprite>().spriteName;
	static int Coins => PlayerPrefs.GetInt("TCoins");

	/// <summary>Taps the menu's ticket button with those coins saved; true when the lottery opened.</summary>
	static bool Open(int coins, int price = 20, string language = "English", int taps = 1)
	{
		PlayerPrefs.SetInt("TCoins", coins);
		PlayerPrefs.SetString("Language", language);
		BuyLotteryTicket ticket = null;
		Host.Load(() => ticket = LotteryScene.TicketButton(price));
		// Every tap goes to the same ticket before any step, which lets a test check that repeated
		// taps before the load charge once.
		for (int i = 0; i < taps; i++)
			UITap.Tap(ticket.gameObject);
		Host.Step();
		Host.Step();
		return Application.loadedLevelName == LotteryScene.Level;
	}

	static int[] Drawn() => new[] { GenerateRandomNumbers.firstNumber, GenerateRandomNumbers.secondNumber, GenerateRandomNumbers.thirdNumber, GenerateRandomNumbers.fourthNumber };

	static void Pick(params int[] numbers)
	{
		// Numbers are 1-based, so picking 5 taps the fifth button. Tapping a selected number again
		// deselects it, as L2 checks, and one step follows all the taps.
		foreach (int n in numbers)
			UITap.Tap(Numbers[n - 1].gameObject);
		Host.Step();
	}

	/// <summary>Picks that many of the drawn balls and other numbers to make four, starts, and runs
	/// until the end menu shows its result.</summary>
	static void PlayRound(int matches)
	{
		int[] drawn = Drawn();
		// Takes the first matches drawn numbers and fills up to four with the lowest numbers not
		// drawn. With a draw of 5, 9, 13, 17 and matches 2, this picks 5, 9, 1, 2.
		Pick(drawn.Take(matches).Concat(Enumerable.Range(1, 20).Except(drawn).Take(4 - matches)).ToArray());
		UITap.Tap(LotteryScene.start.gameObject);
		// The 2000-step cap ends the wait even if the end menu never shows, and one further step
		// follows before the asserts read the result.
		for (int i = 0; i < 2000 && !LotteryScene.endMenu.activeSelf; i++)
			Host.Step();
		Host.Step();
	}

	[Fact]
	public void L1_BuyTicketTakesPriceAndOpensLottery()
	{
		Assert.True(Open(coins: 100, price: 50));
		// 100 coins less the 50 price leaves 50, and the static price takes the bought ticket's
		// value.
		Assert.Equal(50, Coins);
		Assert.Equal(50, BuyLotteryTicket.price);
		Assert.Equal("ticket50", Sprite(LotteryScene.banner));
	}

	[Fact]
	public void L1_TooFewCoinsNothingHappens()
	{
		// Preset to 20 so the test can show that a refused 50-coin ticket leaves the price as it
		// was.
		BuyLotteryTicket.price = 20;
		Assert.False(Open(coins: 40, price: 50));
		Assert.Equal(40, Coins);
		Assert.Equal(20, BuyLotteryTicket.price);
	}

	[Theory]
	[InlineData(20)]
	[InlineData(50)]
	[InlineData(100)]
	[InlineData(250)]
	[InlineData(500)]
	[InlineData(1000)]
	public void BannerShowsTicketPrice(int price)
	{
		Open(coins: 1000, price);
		Assert.Equal("ticket" + price, Sprite(LotteryScene.banner));
	}

	[Fact]
	public void L2_PickFourThenStartIsTappable()
	{
		Open(100);
		var start = LotteryScene.start;
		Pick(1, 2, 3);
		Assert.Equal(Color.gray, start.GetComponent<UISprite>().color);
		Assert.False(start.GetComponent<BoxCollider>().enabled);
		// After three picks, tapping 4 and 5 selects 4 but not 5, so four numbers stay selected.
		Pick(4, 5);
		Assert.Equal(new[] { 1, 2, 3, 4 }, Numbers.Where(b => b.isSelected).Select(b => b.number));
		Assert.Equal("on4", Sprite(Numbers[3]));
		Assert.Equal("off5", Sprite(Numbers[4]));
		Assert.Equal(Color.white, start.GetComponent<UISprite>().color);
		Assert.True(start.GetComponent<BoxCollider>().enabled);
		Assert.True(start.GetComponent<TweenRotation>().enabled);

		// Deselecting 2 drops the count to three and disables the start collider again, so the
		// start tap below does not start the game.
		Pick(2);
		Assert.False(Numbers[1].isSelected);
		Assert.Equal("off2", Sprite(Numbers[1]));
		Assert.Equal(3, SelectNumberButton.selectedCount);
		Assert.False(start.GetComponent<BoxCollider>().enabled);
		UITap.Tap(start.gameObject);
		Assert.False(SelectNumberButton.gameStarted);
	}

	[Fact]
	public void L3_PlayRoundWithMatchesPaysIntoCoins()
	{
		Open(coins: 1000, price: 50);
		PlayRound(2);
		Assert.Equal(2, GameManager.amountOfCoincideces);
		// Buying takes 50 of the 1000 coins, and two matches pay five times the price, 250, for a
		// total of 1200.
		Assert.Equal(950 + 50 * 5, Coins);
		// The two chosen drawn numbers, and only they, show the "wner" sprite.
		Assert.Equal(Drawn().Take(2).OrderBy(n => n), Numbers.Where(b => Sprite(b) == "wner").Select(b => b.number));
		Assert.Equal("150", LotteryScene.prizeLabel.GetComponent<UILabel>().text);
		Assert.Equal("win2", Sprite(LotteryScene.resultSprite));
		Assert.True(LotteryScene.music.normalWonSound.isPlaying);
		Assert.True(LotteryScene.manager.GetComponent<AudioSource>().isPlaying);
		Assert.True(LotteryScene.start.ballOutSound.isPlaying);
		Assert.True(LotteryScene.start.GetComponent<BetButtonSound>().buttonSound.isPlaying);
		// After one more second the lottery music is playing.
		Host.Run(1);
		Assert.True(LotteryScene.music.lotteryMusic.isPlaying);
	}

	[Fact]
	public void L3_PlayRoundWithoutMatchKeepsCoins()
	{
		Open(coins: 100, price: 20, language: "Spanish");
		PlayRound(0);
		Assert.Equal(0, GameManager.amountOfCoincideces);
		// 100 less the 20 price, with nothing paid back.
		Assert.Equal(80, Coins);
		Assert.DoesNotContain(Numbers, b => Sprite(b) == "wner");
		Assert.Equal("Intentalo de nuevo.", LotteryScene.prizeLabel.GetComponent<UILabel>().text);
		Assert.Equal("gano0", Sprite(LotteryScene.resultSprite));
		Assert.True(LotteryScene.music.loseSound.isPlaying);
	}

	[Theory]
	[InlineData(1, 20, "20", "win1")]
	[InlineData(3, 200, "120", "win3")]
	[InlineData(4, 2000, "400", "win4")]
	public void PayoutPrizeLabelAndSpriteByMatches(int matches, int paid, string label, string sprite)
	{
		Open(coins: 100, price: 20);
		PlayRound(matches);
		// Each payout is on a 20-coin ticket and is added to the 80 left after buying: 20, 200 and
		// 2000 for one, three and four matches.
		Assert.Equal(80 + paid, Coins);
		Assert.Equal(label, LotteryScene.prizeLabel.GetComponent<UILabel>().text);
		Assert.Equal(sprite, Sprite(LotteryScene.resultSprite));
		Assert.Equal(matches == 4, LotteryScene.music.bigWonSound.isPlaying);
	}

	[Fact]
	public void AnotherLanguageLeavesResultAsItWas()
	{
		Open(coins: 100, price: 20, language: "French");
		PlayRound(0);
		// With French saved, the label text and the result sprite stay null.
		Assert.Null(LotteryScene.prizeLabel.GetComponent<UILabel>().text);
		Assert.Null(Sprite(LotteryScene.resultSprite));
	}

	[Fact]
	public void DrawGivesFourDifferentBallsOnLabelsShownOneByOne()
	{
		for (int i = 0; i < 300; i++)
		{
			// Each of the 300 draws starts with the flag cleared and must give four distinct
			// numbers from 1 to 20.
			GenerateRandomNumbers.finishedAssigningRandomNumbers = false;
			GenerateRandomNumbers.generate4RandomNumbers();
			Assert.Equal(4, Drawn().Distinct().Count(n => n >= 1 && n <= 20));
		}
		Open(100);
		GenerateRandomNumbers draw = LotteryScene.draw;
		TweenPosition[] tweens = { draw.firstBall, draw.secondBall, draw.thirdBall, draw.fourthBall };
		// Each ball label shows its drawn number as text.
		Assert.Equal(Drawn().Select(n => n.ToString()), new[] { draw.firstBallLabel, draw.secondBallLabel, draw.thirdBallLabel, draw.fourthBallLabel }.Select(l => l.text));
		Pick(1, 2, 3, 4);
		UITap.Tap(LotteryScene.start.gameObject);
		Host.Step();
		// After start, waits of 4, 1.5, 1.5 and 2 seconds each enable one more ball tween, so the
		// balls appear one at a time.
		foreach (float wait in new[] { 4f, 1.5f, 1.5f, 2f })
		{
			int shown = tweens.Count(t => t.enabled);
			Host.Run(wait);
			Assert.Equal(shown + 1, tweens.Count(t => t.enabled));
		}
	}

	[Fact]
	public void L4_ReplayPaysAgainAndReloads()
	{
		Open(coins: 100, price: 20);
		PlayRound(0);
		StartLotteryGame oldStart = LotteryScene.start;
		UITap.Tap(LotteryScene.replay.gameObject);
		Host.Step();
		// The ticket took 100 down to 80 and the replay takes another 20, leaving 60. A new start
		// button instance shows that the level reloaded.
		Assert.Equal(60, Coins);
		Assert.NotSame(oldStart, LotteryScene.start);
		Assert.Equal(LotteryScene.Level, Application.loadedLevelName);
	}

	[Fact]
	public void TicketAndReplayTappedTwiceBeforeTheLoadPayOnce()
	{
		Open(coins: 100, price: 20, taps: 2);
		// Two taps on the ticket charge 20 once, and the two replay taps below also charge once,
		// taking 80 to 60.
		Assert.Equal(80, Coins);
		PlayRound(0);
		UITap.Tap(LotteryScene.replay.gameObject);
		UITap.Tap(LotteryScene.replay.gameObject);
		Host.Step();
		Assert.Equal(60, Coins);
	}

	[Fact]
	public void L4_ReplayGreyedAndInertWhenCoinsCantPay()
	{
		Open(coins: 20, price: 20);
		PlayRound(0);
		StartLotteryGame oldStart = LotteryScene.start;
		UITap.Tap(LotteryScene.replay.gameObject);
		Host.Step();
		// The ticket spent all 20 coins, so replay is grey, charges nothing, and the level keeps
		// the same start button.
		Assert.Equal(Color.gray, LotteryScene.replay.GetComponent<UISprite>().color);
		Assert.Equal(0, Coins);
		Assert.Same(oldStart, LotteryScene.start);
	}
}
