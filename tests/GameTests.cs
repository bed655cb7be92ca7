/*
 * Plays the game through the console host's Start and Do the way a player would, then checks
 * labels, tiles, static match fields, stored preferences and queued analytics events. The scene
 * tests begin through Start or NewGame, which put the static match fields back and reload scene 0.
 * They also set PlayerPrefs directly when they need a known card count, because those values
 * persist in a file between runs. The tests run one at a time because all of this state is shared.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>Starts the game as the start does, with the match state as a fresh run has it.</summary>
	static void Start ()
	{
		// The match fields are static and outlast both scenes and tests, so they are reset to a
		// fresh run's values: 100 units and 1000 rep each, Player1 to move, one turn, no menu open
		// and no move under way.
		TestTurnBase.playerOneUnits = TestTurnBase.playerTwoUnits = 100;
		TestTurnBase.playerOneRep = TestTurnBase.playerTwoRep = 1000;
		TestTurnBase.CurrentPlayer = "Player1";
		TestTurnBase.noturns = 1;
		ButtonTest.menusopen = false;
		UnitInfo.moveingone = false;
		// Rebuilds scene 0 and runs its first frame.
		Program.Start ();
	}

	/// <summary>Goes from the shop into a new match.</summary>
	static void NewGame ()
	{
		Start ();
		// startnewgame asks for scene 1; the frame Do runs next builds the map and runs its
		// scripts' Awake, Start and Update.
		Program.Do ("ShopScrip.startnewgame");
	}

	static void Play (params string[] lines)
	{
		// Each line runs its own frames, so each one sees what the line before it did.
		foreach (string line in lines)
			Program.Do (line);
	}

	/// <summary>The text of a showing label, or null while it is hidden.</summary>
	static string Shown (string name) => GameObject.Find (name)?.GetComponent<Text> ().text;

	/// <summary>
	/// Find sees only objects active in the hierarchy, so a child of a hidden panel counts as not
	/// showing.
	/// </summary>
	static bool Showing (string name) => GameObject.Find (name) != null;

	/// <summary>
	/// Throws if the tile is not showing.
	/// </summary>
	static TileScript Tile (string name) => GameObject.Find (name).GetComponent<TileScript> ();

	[Fact]
	public void Md5SumGivesLowercaseHex ()
	{
		// The MD5 of "abc", written as 32 lowercase hex digits.
		Assert.Equal ("900150983cd24fb0d6963f7d28e17f72", MD5Wrapper.Md5Sum ("abc"));
	}

	[Fact]
	public void NewUserQueuesOnlyTheGivenFieldsAndNothingWithoutAny ()
	{
		// The queue is a static list, so it is emptied first.
		GA_Queue.Items.Clear ();
		// Only the gender and the count 3 are queued; the 0 adds no field, so the item has two
		// entries.
		new GA_User ().NewUser (GA_User.Gender.Male, 0, 3);
		var (item, category) = Assert.Single (GA_Queue.Items);
		Assert.Equal (GA_Submit.CategoryType.GA_User, category);
		Assert.Equal (2, item.Count);
		// Gender goes as the char M and the count as the string "3", under the lower-case field
		// names.
		Assert.Equal ('M', item [GA_ServerFieldTypes.Fields [GA_ServerFieldTypes.FieldType.Gender]]);
		Assert.Equal ("3", item [GA_ServerFieldTypes.Fields [GA_ServerFieldTypes.FieldType.Friend_Count]]);

		// Unknown gender and nulls give nothing to send, so the queue still holds only the one
		// item.
		new GA_User ().NewUser (GA_User.Gender.Unknown, null, null);
		Assert.Single (GA_Queue.Items);
	}

	[Fact]
	public void CaptureRules ()
	{
		NewGame ();
		// CheckIfcanmove is called directly, with no clicks; it takes the target tile, the units
		// sent and the tile they leave.
		CaptureTileManager capture = GameObject.Find ("Game").GetComponent<CaptureTileManager> ();
		GameObject washington = GameObject.Find ("Washington"), moscow = GameObject.Find ("Moscow");
		GameObject paris = GameObject.Find ("Paris"), berlin = GameObject.Find ("Berlin");

		// A first capture creates 500 rep for the capturer.
		Assert.True (capture.CheckIfcanmove (paris, 20, washington));
		// Paris was neutral: Washington keeps 100 - 20 = 80, Paris holds 20, Player1's rep goes
		// 1000 + 500 = 1500 and Paris's required rep goes from 500 to 1000.
		Assert.Equal (("Player1", 20, 80, 1000), (Tile ("Paris").TileOwner, Tile ("Paris").unitscurrentlyon, Tile ("Washington").unitscurrentlyon, Tile ("Paris").requiredRep));
		Assert.Equal ((1500, 1000), (TestTurnBase.playerOneRep, TestTurnBase.playerTwoRep));
		Assert.Equal ("Captured With 20", Shown ("displayerrortxt"));

		// Reinforcing an own tile skips the requirements.
		Assert.True (capture.CheckIfcanmove (paris, 5, washington));
		// 20 + 5 = 25 on Paris, and 80 - 5 = 75 left on Washington.
		Assert.Equal ((25, 75), (Tile ("Paris").unitscurrentlyon, Tile ("Washington").unitscurrentlyon));
		Assert.Equal ("Moved 5", Shown ("displayerrortxt"));

		// A won battle switches the owner, moves 500 rep and raises the tile's required rep by 500.
		TestTurnBase.CurrentPlayer = "Player2";
		// The current player's rep is set along with the player, to Player2's 1000.
		TestTurnBase.CurrentPlayerRep = 1000;
		Assert.True (capture.CheckIfcanmove (paris, 30, moscow));
		// A frame runs before the checks, as it would after a player's click.
		Engine.Frame ();
		// The 30 sent beat the 25 held: Paris keeps all 30 and Moscow 100 - 30 = 70. Player1 loses
		// the 25 defenders (100 to 75). 500 rep moves, so Player1 goes 1500 to 1000 and Player2
		// 1000 to 1500, and the required rep goes from 1000 to 1500.
		Assert.Equal (("Player2", 30, 70, 1500), (Tile ("Paris").TileOwner, Tile ("Paris").unitscurrentlyon, Tile ("Moscow").unitscurrentlyon, Tile ("Paris").requiredRep));
		Assert.Equal ((75, 1000, 1500), (TestTurnBase.playerOneUnits, TestTurnBase.playerOneRep, TestTurnBase.playerTwoRep));
		Assert.Equal ("Defeated 25", Shown ("displayerrortxt"));
		Assert.True (Tile ("Paris").bluelogo.activeSelf);
		Assert.False (Tile ("Paris").redlogo.activeSelf);

		// A lost battle costs the attacker the units sent and 500 rep.
		Assert.True (capture.CheckIfcanmove (washington, 10, moscow));
		// The 10 sent lose to 75 held: Moscow drops to 60 and Player2's units to 90, and Player2's
		// rep falls from 1500 to 1000. Washington and Player1's rep stay as they were.
		Assert.Equal (("Player1", 75, 60), (Tile ("Washington").TileOwner, Tile ("Washington").unitscurrentlyon, Tile ("Moscow").unitscurrentlyon));
		Assert.Equal ((90, 1500, 1000), (TestTurnBase.playerTwoUnits, TestTurnBase.playerOneRep, TestTurnBase.playerTwoRep));
		Assert.Equal ("Lost 10", Shown ("displayerrortxt"));

		// A draw changes nothing.
		Assert.True (capture.CheckIfcanmove (washington, 75, moscow));
		// At 75 against 75 even the units sent stay home, and Moscow keeps 60.
		Assert.Equal (("Player1", 75, 60), (Tile ("Washington").TileOwner, Tile ("Washington").unitscurrentlyon, Tile ("Moscow").unitscurrentlyon));
		Assert.Equal ("Battle Was A Draw", Shown ("displayerrortxt").Trim ());

		// An owned but empty enemy tile changes hands for 200 rep.
		Tile ("Berlin").isOwned = true;
		Tile ("Berlin").TileOwner = "Player1";
		Assert.True (capture.CheckIfcanmove (berlin, 10, moscow));
		// Player2's 10 take it: Moscow goes 60 to 50, Player1's rep 1500 - 200 = 1300, Player2's
		// 1000 + 200 = 1200, and the required rep 500 to 1000.
		Assert.Equal (("Player2", 10, 1000), (Tile ("Berlin").TileOwner, Tile ("Berlin").unitscurrentlyon, Tile ("Berlin").requiredRep));
		Assert.Equal ((1300, 1200), (TestTurnBase.playerOneRep, TestTurnBase.playerTwoRep));

		// Too few units is refused and changes nothing.
		Assert.False (capture.CheckIfcanmove (washington, 5, moscow));
		// Washington needs 10 units, so 5 are refused.
		Assert.Equal ((75, 50), (Tile ("Washington").unitscurrentlyon, Tile ("Moscow").unitscurrentlyon));
		Assert.Equal ("Not Enought Units/Rep", Shown ("displayerrortxt"));

		// The same for Player1 attacking a Player2 tile.
		TestTurnBase.CurrentPlayer = "Player1";
		Assert.True (capture.CheckIfcanmove (moscow, 10, washington));
		// 10 against Moscow's 50 lose, so Player1's units and Washington's both fall from 75 to
		// 65.
		Assert.Equal ((65, 65, "Lost 10"), (TestTurnBase.playerOneUnits, Tile ("Washington").unitscurrentlyon, Shown ("displayerrortxt")));
	}

	[Fact]
	public void ShopSellsEachCardOnceAndStartsTheGame ()
	{
		// PlayerPrefs persist in a file between runs, so this card's stock is set to 0 first.
		PlayerPrefs.SetInt ("P2CardRepUp", 0);
		Start ();
		GA_Queue.Items.Clear ();
		// The second purchase of the same card is refused: the label stays 1/1, the stored count
		// stays 1 and only one analytics event is queued. Every press still plays the button
		// sound, the refused one included.
		Play ("ShopScrip.openShop", "ShopScrip.buyPlayerTwoCard 2", "ShopScrip.buyPlayerTwoCard 2");
		Assert.Equal ("1/1", Shown ("playerTwoRepUpCardTxt"));
		Assert.Equal (1, PlayerPrefs.GetInt ("P2CardRepUp"));
		Assert.Equal ("IncreaseReputationCardPurchased", Assert.Single (GA_Queue.Items).item ["event_id"]);
		Assert.Equal (new[] { "btnSound", "btnSound", "btnSound" }, GameObject.Find ("Audio").GetComponent<AudioSource> ().played);
		Play ("ShopScrip.closeShop");
		// Closing hides the shop panel and, with it, its labels.
		Assert.Null (Shown ("playerTwoRepUpCardTxt"));

		Play ("ShopScrip.startnewgame");
		Assert.Equal (1, Engine.scene);
		// The new game zooms the camera to size 10 and moves it to x -1.8; Player1's country shows
		// as America.
		Assert.Equal (10, Camera.main.orthographicSize);
		Assert.Equal (-1.8f, Camera.main.transform.position.x);
		Assert.Equal (("America", "Units: 100", "Rep: 1000", "Turns:1"), (Shown ("currentcountry"), Shown ("countrysunits"), Shown ("countryrep"), Shown ("turnstext")));
	}

	[Fact]
	public void InspectingATileShowsItsBoardAndTheMoveOnlyOnOwnTiles ()
	{
		NewGame ();
		// With this camera, pixel (10, 10) falls near world (-14.8, -9.7), where nothing has a
		// collider, so no board opens.
		Play ("click 10 10");
		Assert.False (Showing ("UnitBoard"));

		Play ("click Washington", "slider 30");
		Assert.Equal (("Washington", "Owned by : Player1", "100 Units"), (Shown ("tilename"), Shown ("currentowner"), Shown ("requiredunits")));
		Assert.True (Showing ("slid") && Showing ("moveunitbutton"));
		// The slider reads 30 of Washington's 100 units.
		Assert.Equal ("30 /100", Shown ("testtext"));
		Play ("click Paris");
		// While the board is open, clicking another tile leaves it on Washington.
		Assert.Equal ("Washington", Shown ("tilename"));
		Play ("ButtonTest.closetilepannel");
		Assert.False (Showing ("UnitBoard"));

		Play ("click Moscow");
		Assert.Equal (("Moscow", "Owned by : Player2", "100 Units"), (Shown ("tilename"), Shown ("currentowner"), Shown ("requiredunits")));
		// On an enemy tile the board shows without the slider and the move button.
		Assert.False (Showing ("slid") || Showing ("moveunitbutton"));
		Play ("ButtonTest.canclemovement");
		Assert.False (Showing ("UnitBoard"));

		Play ("UiManager.openTileScript");
		Assert.True (Showing ("tileboard"));
		Play ("UiManager.closeTileScript");
		Assert.False (Showing ("tileboard"));
	}

	[Fact]
	public void AMoveShowsItsResultForAWhileAndUsesUpTheTurn ()
	{
		NewGame ();
		Play ("click Washington", "slider 20", "ButtonTest.MoveUnit");
		// The move waits for a target tile: the message shows and the unit marker's collider is
		// off.
		Assert.Equal ("Moveing 20 Units", Shown ("displayerrortxt"));
		Assert.False (GameObject.Find ("Unit1").GetComponent<BoxCollider2D> ().enabled);
		Play ("click Paris");
		Assert.Equal ("Captured With 20", Shown ("displayerrortxt"));
		Assert.Equal (("Player1", 20), (Tile ("Paris").TileOwner, Tile ("Paris").unitscurrentlyon));
		Assert.True (Tile ("Paris").redlogo.activeSelf);
		Assert.Equal ((Color.red, Color.blue), (GameObject.Find ("Unit1").GetComponent<SpriteRenderer> ().material.color, GameObject.Find ("Unit2").GetComponent<SpriteRenderer> ().material.color));
		// The result message is still there after 0.5 s (32 frames) and gone 7 frames later,
		// before 0.6 s.
		Play ("wait 0.5");
		Assert.NotNull (Shown ("displayerrortxt"));
		Play ("wait 0.1");
		Assert.Null (Shown ("displayerrortxt"));

		Play ("click Washington", "slider 10", "ButtonTest.MoveUnit", "click Berlin");
		// The match gave one turn and the capture used it, so the second move is refused and
		// Berlin stays neutral.
		Assert.Equal ("Out of turns", Shown ("displayerrortxt"));
		Assert.False (Tile ("Berlin").isOwned);
	}

	[Fact]
	public void EndingTheTurnShowsTheOtherPlayerUnlessAMenuIsOpenAndEndsAPlayerWithNoUnits ()
	{
		NewGame ();
		// With the card panel open the turn does not pass.
		Play ("CardPannel.opencardpannle", "TestTurnBase.checkwhosturn");
		Assert.Equal ("America", Shown ("currentcountry"));
		TestTurnBase.playerTwoRep = 1200;
		Play ("CardPannel.closecardpannle", "TestTurnBase.checkwhosturn");
		// Russia shows Player2's changed rep of 1200 and a fresh turn count.
		Assert.Equal (("Russia", "Units: 100", "Rep: 1200", "Turns:1"), (Shown ("currentcountry"), Shown ("countrysunits"), Shown ("countryrep"), Shown ("turnstext")));

		// Moscow and Player2 are cut to 10 units, so losing all 10 in the attack leaves Player2
		// none and the turn check ends the game.
		Tile ("Moscow").unitscurrentlyon = TestTurnBase.playerTwoUnits = 10;
		Play ("click Moscow", "slider 10", "ButtonTest.MoveUnit", "click Washington", "TestTurnBase.checkwhosturn");
		Assert.Equal ("Lost 10", Shown ("displayerrortxt"));
		Assert.Equal ("Player 1 Has cONQUERED THE wORLD", Shown ("playerendingtxt"));
	}

	[Fact]
	public void SurrenderingEndsTheGameAndGoesBackToTheShopWithScoresReset ()
	{
		NewGame ();
		// An open card panel keeps the surrender window from opening too.
		Play ("CardPannel.opencardpannle", "ButtonTest.surrendergame");
		Assert.False (Showing ("surrenderwindow"));
		Play ("CardPannel.closecardpannle", "ButtonTest.surrendergame");
		Assert.Equal ("Player 1 is about to surrender", Shown ("playersurrenderingtxt"));
		Play ("ButtonTest.closesurrenderwindow");
		Assert.False (Showing ("surrenderwindow"));

		TestTurnBase.playerOneRep = 300;
		// Player1 surrenders, so Player2 is named the winner.
		Play ("ButtonTest.surrendergame", "ButtonTest.confirmsurrender");
		Assert.False (Showing ("surrenderwindow"));
		Assert.Equal ("Player 2 Has cONQUERED THE wORLD", Shown ("playerendingtxt"));
		Play ("ButtonTest.confirmendgameload");
		Assert.Equal (0, Engine.scene);
		// Loading the shop again resets Player1's units and rep and the open-menu flag.
		Assert.Equal ((100, 1000, false), (TestTurnBase.playerOneUnits, TestTurnBase.playerOneRep, ButtonTest.menusopen));
	}

	[Fact]
	public void EachBonusCardWorksOnceAndIsUsedUp ()
	{
		// One of each of Player1's cards is stored before the match starts.
		PlayerPrefs.SetInt ("P1CardUnits", 1);
		PlayerPrefs.SetInt ("P1CardRepUp", 1);
		PlayerPrefs.SetInt ("P1CardRepDwn", 1);
		NewGame ();
		Play ("CardPannel.opencardpannle");
		Assert.True (Showing ("unitcard") && Showing ("repcardUp") && Showing ("repcardDwn"));

		Play ("CardPannel.applycard 2");
		// Card 2 adds a turn, card 3 takes the rep from 1000 to 2000 and card 1 takes Player2's
		// rep from 1000 to 0. Each card's stock drops to 0 and its panel hides.
		Assert.Equal (("Extra Turn", "Turns:2", 0), (Shown ("displayerrortxt").Trim (), Shown ("turnstext"), PlayerPrefs.GetInt ("P1CardUnits")));
		Play ("CardPannel.applycard 3");
		Assert.Equal (("Increased Rep", "Rep: 2000", 0), (Shown ("displayerrortxt").Trim (), Shown ("countryrep"), PlayerPrefs.GetInt ("P1CardRepUp")));
		Play ("CardPannel.applycard 1");
		Assert.Equal (("Reducing Enemy Rep", 0, 0), (Shown ("displayerrortxt"), TestTurnBase.playerTwoRep, PlayerPrefs.GetInt ("P1CardRepDwn")));
		Assert.False (Showing ("unitcard") || Showing ("repcardUp") || Showing ("repcardDwn"));

		Play ("CardPannel.closecardpannle");
		Assert.False (Showing ("cardpannle"));
	}
}
