// One test a job of shared/JOBS.md, played through the example's scenes and commands, then the
// rules those jobs rest on, each beside its job.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test reads and writes shared static state (Constants, PlayerPrefs, Time.timeScale,
/// AudioListener, the console writer), so the assembly attribute above turns off xUnit's parallel
/// runs and the constructor below resets that state before each test.
/// </summary>
public class JobTests {
	/// <summary>
	/// A static constructor runs once, before the first test instance is built, so the scenes are
	/// registered before any Play or Find looks a name up.
	/// </summary>
	static JobTests() { Scenes.Register(); }

	/// <summary>
	/// xUnit builds a new instance for each test, so each test gets its own writer and sees only
	/// the console output of its own commands.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	// each test starts as a new player would: a fresh save and the game's own starting state
	public JobTests() {
		// Unset keys then read as 0 from GetInt, which the Submenu and win-screen tests depend on
		// (for example, UNLOCK_NUM 0 before a buy).
		PlayerPrefs.DeleteAll();
		// Job01 sets gameOver back to true to show that the countdown clears it, so these flags
		// must start in a known state.
		Constants.paused = true;
		Constants.gameOver = false;
		Constants.heroDead = true;
		Constants.currentCharacter = "HJ";
		Sub_Constants.buyScreen = false;
		// Job13 sets timeScale to 0 itself, so a later test would run with time frozen unless it
		// is reset here.
		Time.timeScale = 1;
		AudioListener.pause = false;
		// Output written with Console goes into log, which the buy and store tests search for
		// their messages.
		System.Console.SetOut(log);
	}

	/// <summary>
	/// Commands run in the given order through Program.Command, so a "wait" only advances time
	/// after the commands before it have acted.
	/// </summary>
	static void Play(params string[] commands) { foreach (string command in commands) Program.Command(command); }
	/// <summary>
	/// Tests treat a null result as the object being destroyed, as in Assert.Null(Find("Enemy")).
	/// </summary>
	static GameObject Find(string name) { return Scenes.Find(name); }
	/// <summary>
	/// Only for objects still present, since Find's result is dereferenced directly.
	/// </summary>
	static T Get<T>(string name) where T : Component { return Find(name).GetComponent<T>(); }
	/// <summary>
	/// The hero is looked up on each use, so after a "load" it refers to the newly loaded scene's
	/// HERO.
	/// </summary>
	static Transform Hero => Find("HERO").transform;

	// the level with play begun (intro skipped) and the hero put down at x
	static void Begin(float x) {
		// Tapping skip avoids the five-second countdown that Job01 plays out.
		Play("load 1_LEVEL", "tap skip_button");
		// A height of 1 is where the hero stands when grounded, which Job04 checks after landing.
		Hero.position = new Vector3(x, 1, 0);
		Play("wait 0.1");
	}

	[Fact]
	public void Job01_ReadyCountdownStartsPlay() {
		// It starts true here so the final assertion proves that the countdown itself clears
		// gameOver.
		Constants.gameOver = true;
		// At two seconds the ready trigger has fired, but the HUD is still hidden.
		Play("load 1_LEVEL", "wait 2");
		Assert.Contains("ready", Get<Animator>("ReadyText").triggers);
		Assert.False(Find("milk_bar").activeSelf);
		Play("wait 3");
		Assert.Null(Find("ReadyText"));
		Assert.True(Find("milk_bar").activeSelf && Find("move_right").activeSelf && Find("pause_button").activeSelf);
		Assert.False(Constants.gameOver || Constants.heroDead);
	}

	[Fact]
	public void Job02_SkipButtonStartsAtOnce() {
		Play("load 1_LEVEL", "tap skip_button");
		Assert.False(Find("ReadyText").activeSelf);
		Assert.True(Find("milk_bar").activeSelf && Find("attack_button").activeSelf);
		Assert.False(Constants.paused || Constants.heroDead);
	}

	[Fact]
	public void Job03_OnScreenButtonsWalkAndTurn() {
		Begin(0);
		Play("press move_right");
		// Holding a button shrinks it to 0.9; releasing it restores 1.
		Assert.Equal(.9f, Find("move_right").transform.localScale.x);
		Play("wait 1", "release move_right");
		float x = Hero.position.x;
		// One second of holding moves the hero between 4.5 and 5.5 units, so half a second back to
		// the left should cover between 2 and 3.
		Assert.InRange(x, 4.5f, 5.5f);
		Assert.Equal(1, Find("move_right").transform.localScale.x);
		Play("wait 0.5", "press move_left", "wait 0.5", "release move_left");
		Assert.InRange(Hero.position.x, x - 3, x - 2);
		// Turning left flips the sprite with a negative x scale, and facingRight changes with it.
		Assert.Equal(-1, Hero.localScale.x);
		Assert.False(Get<Hero_Controller>("HERO").facingRight);
	}

	[Fact]
	public void Job04_TouchControlsMoveJumpAndAttack() {
		Begin(0);
		Play("touch move_right", "wait 1", "lift move_right", "wait 0.5");
		Assert.InRange(Hero.position.x, 4.5f, 5.5f);
		Play("touch jump_button", "wait 0.3");
		Assert.True(Hero.position.y > 2 && !Get<Hero_Controller>("HERO").grounded);
		Play("wait 2");
		// After two seconds in the air the hero is back at exactly y 1.
		Assert.Equal(1, Hero.position.y);
		Assert.True(Get<Hero_Controller>("HERO").grounded);
		Play("touch attack_button");
		Assert.True(Find("lasso").activeSelf);
	}

	[Fact]
	public void DoubleJump_OneJumpInTheAirAndAFreshOneAfterLanding() {
		Begin(0);
		Rigidbody2D body = Get<Rigidbody2D>("HERO");
		float jump = Get<Hero_Controller>("HERO").jumpSpeed;
		Play("touch jump_button", "wait 0.3", "touch jump_button");
		// The second touch, made in the air, sets the vertical velocity back to exactly jumpSpeed.
		Assert.Equal(jump, body.velocity.y);
		Play("wait 0.1", "touch jump_button");
		// A third touch in the air is ignored, and gravity has already pulled the velocity below
		// jumpSpeed.
		Assert.True(body.velocity.y < jump);
		Play("wait 3", "touch jump_button");
		// Landing during the three-second wait restores the extra jump.
		Assert.Equal(jump, body.velocity.y);
	}

	[Fact]
	public void Job05_LassoTakesTheEnemysHealthThenIt() {
		// The enemy is placed within lasso reach of x 22.
		Begin(22);
		Play("touch attack_button", "wait 0.3");
		// The first hit only lowers health to 1; the second removes the enemy and scores 75.
		Assert.Equal(1, Get<Enemy>("Enemy").health);
		Play("touch attack_button", "wait 0.3");
		Assert.Null(Find("Enemy"));
		Assert.Equal(75, Constants.points);
	}

	[Fact]
	public void Job06_PickupsAndCoinsAreCollected() {
		// A two-second walk from x 9 passes all five items; 125 points is 25 for each one.
		Begin(9);
		Play("press move_right", "wait 2", "release move_right");
		Assert.All(new[] { "pickup_1", "pickup_2", "coin_1", "coin_2", "coin_3" }, name => Assert.Null(Find(name)));
		Assert.Equal(125, Constants.points);
		Assert.Equal(3, Constants.coin_1 + Constants.coin_2 + Constants.coin_3);
	}

	[Fact]
	public void Job07_ArrowLowersTheDoorOnce() {
		Begin(32);
		SmoothCamera2D camera = Get<SmoothCamera2D>("MainCamera");
		Play("touch attack_button", "wait 1");
		// While the arrow flies, the camera follows it, and then it returns to the hero.
		Assert.Same(Find("arrow").transform, camera.target);
		Play("wait 2");
		Assert.Same(Hero, camera.target);
		Assert.Equal(Hero.position.x, camera.transform.position.x, 0);
		// The arrow stops at x 43.6, where the wall button is shown as button_off.
		Assert.Equal(43.6f, Find("arrow").transform.position.x, 3);
		Assert.Equal("button_off", Get<SpriteRenderer>("wall_button").sprite.name);
		Play("touch attack_button", "wait 3");
		// Two shots yield exactly one buttonHit trigger, so the door is lowered only once.
		Assert.Equal(new[] { "buttonHit" }, Get<Animator>("door").triggers);
	}

	[Fact]
	public void Job08_PulleyLiftsOnce() {
		Begin(52);
		Play("touch attack_button", "wait 0.2");
		// An attack 0.2 s into play sets off no lift; the next attack does, and it does so exactly
		// once.
		Assert.Empty(Get<Animator>("pulley").triggers);
		Play("wait 0.2", "touch attack_button", "wait 1");
		Assert.Equal(new[] { "lift" }, Get<Animator>("pulley").triggers);
	}

	[Fact]
	public void Job09_WallBreaks() {
		Begin(58);
		Play("touch attack_button");
		// Both wall pieces are destroyed at once; the explode trigger follows within 0.2 s, and
		// the parent is gone after a further second.
		Assert.Null(Find("wall_left"));
		Assert.Null(Find("wall_right"));
		Play("wait 0.2");
		Assert.Contains("explode", Get<Animator>("wall").triggers);
		Play("wait 1");
		Assert.Null(Find("wall_parent"));
	}

	[Fact]
	public void Job10_QuestionSignTypesWrapsAndClears() {
		Begin(5);
		TextMesh text = Get<TextMesh>("bubble_text");
		Assert.True(Find("hj_talk").activeSelf && !Find("ll_talk").activeSelf);
		Assert.True(Get<Animator>("bubble").GetBool("show_talk_bubble"));
		Play("wait 0.2");
		// Text is typed out over time: four characters have appeared after 0.2 s.
		Assert.Equal("Howd", text.text);
		Play("wait 2.2");
		// The full line is wrapped with a newline after "the".
		Assert.StartsWith("Howdy partner! Lasso the\nbandit", text.text);
		// Walking away from the sign clears the text and hides the bubble.
		Hero.position = new Vector3(-5, 1, 0);
		Play("wait 0.1");
		Assert.Equal("", text.text);
		Assert.False(Get<Animator>("bubble").GetBool("show_talk_bubble"));
	}

	[Fact]
	public void Job11_WholeRunWinsTheLevel() {
		// Starting with a five-second wait lets the ready countdown run rather than skipping it.
		Play("load 1_LEVEL", "wait 5",
			"touch move_right", "wait 4.4", "lift move_right",
			"touch attack_button", "wait 0.3", "touch attack_button", "wait 0.3",
			"touch move_right", "wait 2", "lift move_right", "touch attack_button", "wait 3",
			"touch move_right", "wait 4", "lift move_right", "touch attack_button", "wait 1",
			"touch move_right", "wait 1.1", "lift move_right", "touch attack_button", "wait 2",
			"touch move_right", "wait 4");
		Assert.False(Find("move_right").activeSelf);
		// A volume of zero or less shows that the music has faded out once the hero reaches the
		// end.
		Assert.True(Get<AudioSource>("music").volume <= 0);
		Play("wait 12");
		Assert.Equal("Good job partner! ", Get<TextMesh>("Fizz_Text").text);
		Assert.Contains("truckDrive", Get<Animator>("truck").triggers);
		Assert.True(Find("win_bg").activeSelf && Find("win_buttons").activeSelf && Find("gold").activeSelf);
		// With 200 points, the saved values are medal 3, all three coins, 4 gallons and UNLOCK_NUM
		// 2.
		Assert.Equal("4", Get<TextMesh>("gallons_text").text);
		Assert.Equal(new[] { 200, 3, 1, 1, 1, 4, 2 }, new[] { "1_LEVEL_points", "1_LEVEL_MEDAL", "1_LEVEL_COIN_1", "1_LEVEL_COIN_2",
			"1_LEVEL_COIN_3", "gallons", "UNLOCK_NUM" }.Select(PlayerPrefs.GetInt));
	}

	// takes the named pickups, then the hero walks into the win and the win screen plays out
	static void Win(params string[] taken) {
		foreach (string name in taken) {
			// Moving the hero onto each pickup and waiting 0.1 s collects it without walking
			// there.
			Hero.position = Find(name).transform.position;
			Play("wait 0.1");
		}
		// x 75 is past the level's end, and ten seconds is long enough for the win screen to
		// finish.
		Hero.position = new Vector3(75, 1, 0);
		Play("wait 10");
	}

	[Theory]
	[InlineData(1, 0, "pickup_1")]
	[InlineData(2, 2, "pickup_1", "pickup_2", "coin_1", "coin_2", "coin_3")]
	public void WinScreen_MedalGallonsAndCoinsFollowWhatWasTaken(int medal, int gallons, params string[] taken) {
		Begin(0);
		Win(taken);
		// Each item taken is worth 25 points: one pickup gives 25 points, bronze and 0 gallons,
		// while five items give 125 points, silver and 2 gallons.
		Assert.Equal(25 * taken.Length, PlayerPrefs.GetInt("1_LEVEL_points"));
		Assert.Equal(medal, PlayerPrefs.GetInt("1_LEVEL_MEDAL"));
		Assert.Equal(new[] { medal == 1, medal == 2, false }, new[] { "bronze", "silver", "gold" }.Select(m => Find(m).activeSelf));
		Assert.Equal(gallons, PlayerPrefs.GetInt("gallons"));
		// A coin that was not taken is drawn at half alpha on the win screen, and its saved flag
		// stays 0.
		Assert.Equal(taken.Contains("coin_3") ? 1 : .5f, Get<SpriteRenderer>("win_coin_3").color.a);
		Assert.Equal(taken.Contains("coin_3") ? 1 : 0, PlayerPrefs.GetInt("1_LEVEL_COIN_3"));
	}

	[Fact]
	public void WinScreen_GallonsComeFromTheScoreNotThePastCount() {
		Begin(0);
		// The "set" command changes a field on a named object, so this pickup is worth 98. Across
		// these tests the score-to-gallons pairs 25→0, 98→1, 125→2 and 200→4 each match the number
		// of whole 50s in the score.
		Play("set pickup_1 points 98");
		Win("pickup_1");
		Assert.Equal(new[] { 98, 1 }, new[] { "1_LEVEL_points", "gallons" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void WinScreen_KeepsABetterHighScoreMedalAndUnlock() {
		// The saved values start higher than the run can reach, so they must survive the win.
		PlayerPrefs.SetInt("1_LEVEL_points", 500);
		PlayerPrefs.SetInt("1_LEVEL_MEDAL", 3);
		PlayerPrefs.SetInt("UNLOCK_NUM", 5);
		Begin(0);
		Win("pickup_1");
		Assert.Equal(new[] { 500, 3, 5 }, new[] { "1_LEVEL_points", "1_LEVEL_MEDAL", "UNLOCK_NUM" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void Job12_PauseFreezesAndResumes() {
		Begin(0);
		// The attack is made and move_right is still held when play is paused.
		Play("touch attack_button", "press move_right", "tap pause_button", "wait 1");
		float x = Hero.position.x;
		Play("wait 1");
		// No movement during a paused second shows that time is frozen, even with move_right held.
		Assert.Equal(x, Hero.position.x);
		Assert.True(Find("lasso").activeSelf && Find("pause_screen").activeSelf && Find("pause_bg").activeSelf);
		Assert.False(Find("move_right").activeSelf || Find("pause_button").activeSelf);
		Play("tap play_button", "wait 0.5");
		// Because move_right was never released, the hero walks again once play resumes.
		Assert.True(Hero.position.x > x && Find("move_right").activeSelf);
		Assert.False(Find("lasso").activeSelf || Find("pause_screen").activeSelf);
	}

	[Fact]
	public void Job13_ReplayLevelsAndQuit() {
		Begin(0);
		// The test turns win_buttons on directly rather than playing to a win.
		Find("win_buttons").SetActive(true);
		Time.timeScale = 0;
		Play("tap replay_button");
		Assert.Equal("1_LEVEL", Application.loadedLevelName);
		// Replay restarts the level with time running again after timeScale 0.
		Assert.Equal(1, Time.timeScale);
		Find("win_buttons").SetActive(true);
		Play("tap levels_button");
		Assert.Equal("Submenu", Application.loadedLevelName);
		Play("tap quit_button");
		Assert.Equal("Menu", Application.loadedLevelName);
		Play("load 1_LEVEL");
		Find("win_buttons").SetActive(true);
		// A press followed by a release also quits, just as a tap does.
		Play("press quit_button", "release quit_button");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Job14_SubmenuOnAFreshSaveShowsOpenOfferedAndLockedLevels() {
		PlayerPrefs.SetInt("1_LEVEL_points", 150);
		PlayerPrefs.SetInt("1_LEVEL_MEDAL", 2);
		Play("load Submenu", "wait 0.1");
		Assert.True(Find("trophy_1").activeSelf && Find("coins_1").activeSelf && Find("silver_1").activeSelf);
		Assert.Equal("150", Get<TextMesh>("score_1").text);
		// Level 2 is offered for purchase, with its lock and unlock both shown and a price of 4,
		// while level 3 shows only its lock.
		Assert.True(Find("lock_2").activeSelf && Find("unlock_2").activeSelf);
		Assert.Equal("4", Get<TextMesh>("price_2").text);
		Assert.True(Find("lock_3").activeSelf && !Find("unlock_3").activeSelf);
		// Tapping a locked level leaves the Submenu loaded.
		Play("tap level_3");
		Assert.Equal("Submenu", Application.loadedLevelName);
		Play("tap level_1");
		Assert.Equal("1_LEVEL", Application.loadedLevelName);
	}

	[Fact]
	public void Job15_BuyALevelWithGallonsOrDecline() {
		PlayerPrefs.SetInt("gallons", 4);
		Play("load Submenu", "tap level_2");
		Assert.True(Find("buy_screen").activeSelf);
		Play("tap no_button");
		Assert.False(Find("buy_screen").activeSelf);
		Assert.True(Find("lock_2").activeSelf);
		Play("tap level_2", "tap buy_button");
		Assert.False(Find("buy_screen").activeSelf || Find("lock_2").activeSelf);
		// Buying spends all 4 gallons, opens 2_LEVEL, raises UNLOCK_NUM to 3, and offers level 3
		// next.
		Assert.Equal(new[] { 0, 1, 3 }, new[] { "gallons", "2_LEVEL", "UNLOCK_NUM" }.Select(PlayerPrefs.GetInt));
		Assert.True(Find("unlock_3").activeSelf);
		Play("tap level_2");
		Assert.Equal("2_LEVEL", Application.loadedLevelName);
	}

	[Fact]
	public void Buy_TooFewGallonsBuyNothingAndTapsWaitForThePrompt() {
		PlayerPrefs.SetInt("gallons", 3);
		// While the buy prompt is open, tapping level_1 loads nothing.
		Play("load Submenu", "tap level_2", "tap level_1");
		Assert.Equal("Submenu", Application.loadedLevelName);
		Play("tap buy_button");
		Assert.Contains("Not enough gallons", log.ToString());
		// The failed buy closes the prompt and keeps both the lock and the gallons.
		Assert.True(Find("lock_2").activeSelf && !Find("buy_screen").activeSelf);
		Assert.Equal(3, PlayerPrefs.GetInt("gallons"));
		Play("tap level_1");
		Assert.Equal("1_LEVEL", Application.loadedLevelName);
	}

	[Fact]
	public void Job16_LLCoinLockedThenChosenAndKept() {
		Play("load 1_LEVEL", "wait 0.1");
		Assert.False(Find("ll_coin").activeSelf);
		Assert.True(Find("lock_coin").activeSelf);
		PlayerPrefs.SetInt("ladyUnlocked", 1);
		// ll_coin can be tapped only after ladyUnlocked is saved and the level reloaded.
		Play("load 1_LEVEL", "tap ll_coin");
		Assert.Equal("LL", Constants.currentCharacter);
		Assert.Equal("LL", PlayerPrefs.GetString("Current_Character"));
		Assert.True(Get<Animator>("ll_coin").GetBool("select_LL"));
		Assert.False(Get<Animator>("hj_coin").parameters["select_HJ"]);
		Assert.Equal(new[] { "LL" }, Get<Animator>("HERO").triggers);
		// Reloading overwrites this with the saved Current_Character, so the choice persists
		// across loads.
		Constants.currentCharacter = "HJ";
		Play("load 1_LEVEL", "wait 0.1");
		Assert.Equal("LL", Constants.currentCharacter);
		Assert.Equal(new[] { "LL" }, Get<Animator>("HERO").triggers);
		Assert.True(Find("ll_coin").activeSelf && !Find("lock_coin").activeSelf);
	}

	[Fact]
	public void LLCoin_IgnoredAfterTheGameIsOverAndWhenAlreadyChosen() {
		PlayerPrefs.SetInt("ladyUnlocked", 1);
		Begin(0);
		// A tap made while paused does not change the character.
		Play("tap pause_button", "tap ll_coin");
		Assert.Equal("HJ", Constants.currentCharacter);
		Play("tap play_button", "tap ll_coin", "tap ll_coin");
		// Two taps after resuming yield a single LL trigger, because the second tap lands on the
		// character already chosen.
		Assert.Equal(new[] { "LL" }, Get<Animator>("HERO").triggers);
	}

	[Fact]
	public void Job17_MusicButtonPausesAndResumesAllSound() {
		Play("load Menu", "tap music_button");
		Assert.True(AudioListener.pause);
		Assert.Equal("music_off", Get<SpriteRenderer>("music_button").sprite.name);
		Play("tap music_button");
		Assert.False(AudioListener.pause);
		Assert.Equal("music_on", Get<SpriteRenderer>("music_button").sprite.name);
	}

	[Fact]
	public void Job18_DeveloperSwitchUnlocksOrLocksAllLevels() {
		Play("load Menu", "set unlocker unlockAll true", "wait 0.1");
		// unlockAll opens levels up to 29 and sets UNLOCK_NUM to 31.
		Assert.Equal(new[] { 1, 1, 31 }, new[] { "2_LEVEL", "29_LEVEL", "UNLOCK_NUM" }.Select(PlayerPrefs.GetInt));
		Play("load Menu", "set unlocker lockAll true", "wait 0.1");
		// lockAll keeps only 1_LEVEL open and sets UNLOCK_NUM to 2.
		Assert.Equal(new[] { 1, 0, 0, 2 }, new[] { "1_LEVEL", "2_LEVEL", "29_LEVEL", "UNLOCK_NUM" }.Select(PlayerPrefs.GetInt));
	}

	[Fact]
	public void Job19_MidgroundDriftsByAShareAndSkyFollows() {
		Begin(0);
		Play("press move_right", "wait 1", "release move_right", "wait 0.1");
		// The midground sits at half the hero's x, to three decimal places, while the sky matches
		// it exactly.
		Assert.Equal(Hero.position.x * .5f, Find("midground").transform.position.x, 3);
		Assert.Equal(Hero.position.x, Find("sky").transform.position.x);
	}

	[Fact]
	public void Job20_ShineEveryFourSecondsClearedByItsClip() {
		Play("load Menu", "wait 4.1");
		Animator shine = Get<Animator>("shine");
		// shineGo is set at about four seconds, cleared within half a second, and set again by 8.1
		// s.
		Assert.True(shine.GetBool("shineGo"));
		Play("wait 0.5");
		Assert.False(shine.GetBool("shineGo"));
		Play("wait 3.5");
		Assert.True(shine.GetBool("shineGo"));
	}

	[Fact]
	public void Job21_ScoreTextAndParticlesDrawOnTheUILayer() {
		Play("load 1_LEVEL", "wait 0.1");
		Assert.All(new[] { "score_text", "particles" }, name => {
			// Both renderers sit on the UI sorting layer with order 1.
			Assert.Equal("UI", Get<Renderer>(name).sortingLayerName);
			Assert.Equal(1, Get<Renderer>(name).sortingOrder);
		});
	}

	[Fact]
	public void Job22_StoreExampleOpensTheStandInWindow() {
		Play("load Menu", "wait 0.1");
		// Loading Menu writes this line to the console, and the line is captured in log.
		Assert.Contains("store window opened", log.ToString());
	}
}
