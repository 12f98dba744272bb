using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part for the lottery: the menu's ticket button and the Lottery scene, built and wired
/// as the scene files and the inspector would. The example and the tests share it.
/// </summary>
public static class LotteryScene
{
	public const string Level = "Lottery";

	// The built scene's parts, for the host to tap and read.
	public static GenerateRandomNumbers draw;
	public static SelectNumberButton[] numbers;
	public static StartLotteryGame start;
	public static MusicLotteryManager music;
	public static GameManager manager;
	public static GameObject endMenu;
	public static ChangeSpriteDependingOnPrize resultSprite;
	public static SetHowMuchWinLabel prizeLabel;
	public static ChangeTicketBanner banner;
	public static ReplayLottery replay;

	/// <summary>The menu's ticket button for that price; its tap loads the Lottery level.</summary>
	public static BuyLotteryTicket TicketButton(int price)
	{
		Host.Level(Level, Build);
		BuyLotteryTicket ticket = Widget("ticket" + price).AddComponent<BuyLotteryTicket>();
		ticket.ticketPrice = price;
		ticket.levelName = Level;
		return ticket;
	}

	/// <summary>A tappable NGUI widget: a sprite with a collider.</summary>
	public static GameObject Widget(string name, Transform parent = null)
	{
		var widget = new GameObject(name);
		widget.transform.parent = parent;
		widget.AddComponent<UISprite>();
		widget.AddComponent<BoxCollider>();
		return widget;
	}

	static UILabel Ball(GameObject balls, out TweenPosition tween)
	{
		var ball = new GameObject("ball");
		ball.transform.parent = balls.transform;
		tween = ball.AddComponent<TweenPosition>();
		return ball.AddComponent<UILabel>();
	}

	static string[] Names(string prefix) => Enumerable.Range(0, 5).Select(i => prefix + i).ToArray();

	static ChangeSpriteDependingOnPrize ResultSprite(string prefix)
	{
		var sprite = Widget(prefix + "result", endMenu.transform).AddComponent<ChangeSpriteDependingOnPrize>();
		string[] win = Names(prefix + "win"), gano = Names(prefix + "gano");
		(sprite.win0, sprite.win1, sprite.win2, sprite.win3, sprite.win4) = (win[0], win[1], win[2], win[3], win[4]);
		(sprite.gano0, sprite.gano1, sprite.gano2, sprite.gano3, sprite.gano4) = (gano[0], gano[1], gano[2], gano[3], gano[4]);
		return sprite;
	}

	static void Build()
	{
		new GameObject("setup").AddComponent<SetupLotteryScene>();

		// The draw comes first: its Awake clears the flag that StartLotteryGame's Awake then sets.
		var balls = new GameObject("balls");
		draw = balls.AddComponent<GenerateRandomNumbers>();
		draw.firstBallLabel = Ball(balls, out draw.firstBall);
		draw.secondBallLabel = Ball(balls, out draw.secondBall);
		draw.thirdBallLabel = Ball(balls, out draw.thirdBall);
		draw.fourthBallLabel = Ball(balls, out draw.fourthBall);

		music = new GameObject("music").AddComponent<MusicLotteryManager>();
		AudioSource[] sounds = Enumerable.Range(0, 5).Select(i => music.gameObject.AddComponent<AudioSource>()).ToArray();
		(music.lotteryMusic, music.rollingBallsMusic, music.loseSound, music.normalWonSound, music.bigWonSound) = (sounds[0], sounds[1], sounds[2], sounds[3], sounds[4]);

		numbers = Enumerable.Range(1, 20).Select(n =>
		{
			GameObject button = Widget("number" + n);
			button.AddComponent<AudioSource>();
			SelectNumberButton number = button.AddComponent<SelectNumberButton>();
			number.number = n;
			number.buttonAcctiveName = "on" + n;
			number.buttonInactiveName = "off" + n;
			return number;
		}).ToArray();

		GameObject startButton = Widget("start");
		startButton.AddComponent<TweenRotation>();
		start = startButton.AddComponent<StartLotteryGame>();
		start.randomNumbersScripts = draw;
		start.musicManager = music;
		start.ballOutSound = startButton.AddComponent<AudioSource>();
		startButton.AddComponent<BetButtonSound>().buttonSound = startButton.AddComponent<AudioSource>();

		banner = Widget("banner").AddComponent<ChangeTicketBanner>();
		(banner.ticket20Name, banner.ticket50Name, banner.ticket100Name, banner.ticket250Name, banner.ticket500Name, banner.ticket1000Name) =
			("ticket20", "ticket50", "ticket100", "ticket250", "ticket500", "ticket1000");

		// The end menu is hidden until the round ends; its scripts wake when GameManager shows it.
		endMenu = new GameObject("endMenu");
		endMenu.SetActive(false);
		resultSprite = ResultSprite("");
		ChangeSpriteDependingOnPrize titleSprite = ResultSprite("title");
		var label = new GameObject("prize");
		label.transform.parent = endMenu.transform;
		label.AddComponent<UILabel>();
		prizeLabel = label.AddComponent<SetHowMuchWinLabel>();
		replay = Widget("replay", endMenu.transform).AddComponent<ReplayLottery>();
		replay.levelName = Level;

		var managerObject = new GameObject("gameManager");
		managerObject.AddComponent<AudioSource>();
		manager = managerObject.AddComponent<GameManager>();
		manager.musicManager = music;
		manager.lottoMusic = music;
		manager.endGameMenu = endMenu;
		manager.spriteofPrize1 = resultSprite;
		manager.spriteofPrize2 = titleSprite;
		manager.prizeLabel = prizeLabel;
		manager.allButtons = numbers;
	}
}
