// The scenes, built in code as a Unity scene would hold them: objects, tags, parents, components,
// the public fields set in the inspector, and the clips' animation events. Art is blank: a Sprite
// with a name. The level is laid out along x in the order met when walking right from the start;
// a child's place is given from its parent's.
using System.Linq;
using UnityEngine;

/// <summary>
/// Scene builders for Engine.AddScene, each run after the previous scene's objects are destroyed.
/// AddComponent runs Awake at once, so a script's Awake sees only what was added before it, while
/// every public field set here is in place by Start, which waits for the first frame.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The order gives each scene its index: Menu 0, Submenu 1, then 1_LEVEL to 3_LEVEL as 2 to 4,
	/// all three built by the same Level method and so identical.
	/// </summary>
	public static void Register() {
		Engine.AddScene("Menu", Menu);
		Engine.AddScene("Submenu", Submenu);
		for (int n = 1; n <= 3; n++) Engine.AddScene(n + "_LEVEL", Level);
	}

	// any object of the scene, shown or hidden
	public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name); }

	/// <summary>
	/// The parent is set before localPosition, so x and y are offsets from the parent: wall_parent
	/// at (60, 1) with wall at (0, 0) puts wall_left, at −2, at (58, 1) in the world.
	/// </summary>
	static GameObject O(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged") {
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.parent = parent == null ? null : parent.transform;
		o.transform.localPosition = new Vector3(x, y, 0);
		return o;
	}

	/// <summary>
	/// Returns the object for chaining. A hidden object and its children are skipped by
	/// GameObject.Find, FindObjectsOfType and frame calls until shown, so the press, tap and touch
	/// commands can't reach them.
	/// </summary>
	static GameObject Hide(GameObject o) { o.SetActive(false); return o; }

	/// <summary>
	/// Trigger boxes only give OnTrigger messages; only non-trigger boxes can be landed on by a
	/// falling body.
	/// </summary>
	static GameObject Box(GameObject o, float width, float height, bool trigger) {
		BoxCollider2D box = o.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return o;
	}

	static TextMesh Text(string name, GameObject parent) { return O(name, parent: parent).AddComponent<TextMesh>(); }

	/// <summary>
	/// A 1×1 trigger at height 1, on the hero's path; the hero's trigger handler acts by tag, and
	/// the points go to the Destroy_Handler added here.
	/// </summary>
	static void Pickup(string name, float x, string tag, int points) {
		Box(O(name, x, 1, tag: tag), 1, 1, true).AddComponent<Destroy_Handler>().points = points;
	}

	static GameObject Medal(string name, GameObject parent) {
		GameObject medal = Hide(O(name, parent: parent));
		medal.AddComponent<Animator>();
		medal.AddComponent<AudioSource>();
		return medal;
	}

	static void Menu() {
		O("levels_button").AddComponent<levelsButtonScript>();
		GameObject music = O("music_button");
		musicButtonScript musicScript = music.AddComponent<musicButtonScript>();
		// One Sprite serves as both the renderer's image and musicOnImage, so the button starts
		// out showing the music-on image.
		musicScript.musicOnImage = music.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "music_on" };
		musicScript.musicOffImage = new Sprite { name = "music_off" };
		O("store_example").AddComponent<Soomla.Example.Example>();
		O("unlocker").AddComponent<unlockController>();
		GameObject shine = O("shine");
		// Setting shineGo sends shineFalse to this object half a second later, if it is still
		// active then.
		shine.AddComponent<Animator>().On("shineGo", "shineFalse", .5f);
		shine.AddComponent<shineController>();
	}

	static void Submenu() {
		TextMesh gallons = Text("gallons", null);
		GameObject loadScreen = Hide(O("load_screen"));
		GameObject buyScreen = Hide(O("buy_screen"));
		// The buy button sits under the hidden buy screen, so it can't be clicked until that
		// screen is shown.
		buyScreenScript buy = O("buy_button", parent: buyScreen).AddComponent<buyScreenScript>();
		buy.buyScreen = buyScreen;
		O("no_button", parent: buyScreen).AddComponent<noStoreButton>().buyScript = buy;
		O("quit_button").AddComponent<quitButtonScript>();
		subMenuLevelLoad next = null;
		// Counting down lets each level take the one built just before it, level n + 1, as
		// nextLevelScript; level_3 gets null.
		for (int n = 3; n > 0; n--) {
			GameObject level = O("level_" + n);
			subMenuLevelLoad load = level.AddComponent<subMenuLevelLoad>();
			load.SceneToLoad = n + "_LEVEL";
			load.levelNum = n;
			load.manualLock = false;
			// a full run of a level earns 4 gallons
			load.unlockPrice = (n - 1) * 4;
			load.lockObject = O("lock_" + n, parent: level);
			load.trophyObject = O("trophy_" + n, parent: level);
			load.coinObject = O("coins_" + n, parent: level);
			load.highScore = O("highscore_" + n, parent: level);
			load.scoreText = Text("score_" + n, load.highScore);
			load.unlockObject = O("unlock_" + n, parent: level);
			load.unlockText = Text("price_" + n, load.unlockObject);
			// All three levels write to the same gallons text.
			load.gallonsText = gallons;
			load.buyScript = buy;
			load.loadScreen = loadScreen;
			load.nextLevelScript = next;
			medalCheck medals = load.trophyObject.AddComponent<medalCheck>();
			medals.levelName = load.SceneToLoad;
			medals.bronzeMedal = O("bronze_" + n, parent: load.trophyObject);
			medals.silverMedal = O("silver_" + n, parent: load.trophyObject);
			medals.goldMedal = O("gold_" + n, parent: load.trophyObject);
			next = load;
		}
	}

	static void Level() {
		// Tagged MainCamera and enabled, so Camera.main finds this camera and not the untagged one
		// on controls.
		GameObject camera = O("MainCamera", 0, 1, tag: "MainCamera");
		camera.AddComponent<Camera>();
		SmoothCamera2D smooth = camera.AddComponent<SmoothCamera2D>();
		GameObject controls = O("controls", 0, -100);
		controls.AddComponent<touchControls>().guiCam = controls.AddComponent<Camera>();
		// The ground is 240 wide around x = 100, so it spans x −20 to 220, with its top at y =
		// 0.5.
		Box(O("Ground", 100, 0, tag: "Ground"), 240, 1, false);

		// The hero's bottom starts at 0.7, 0.2 above the ground, so it falls and lands at y = 1.0:
		// the ground's top, 0.5, plus half its height, 0.5.
		GameObject hero = Box(O("HERO", 0, 1.2f, tag: "Hero"), 1, 1, false);
		hero.AddComponent<Rigidbody2D>();
		hero.AddComponent<Animator>();
		Hero_Controller heroScript = hero.AddComponent<Hero_Controller>();
		// The lasso has no Rigidbody2D of its own, so physics counts it with the hero's body, and
		// lasso and hero never report overlapping each other.
		heroScript.lasso = Hide(Box(O("lasso", parent: hero), 4, 1, true));
		heroScript.lasso.AddComponent<lassoCollideScript>();
		smooth.target = hero.transform;

		// the on-screen controls, apart from the level and hidden until play begins
		buttonActivatorScript buttons = O("buttons", 0, -100).AddComponent<buttonActivatorScript>();
		string[] names = { "move_left", "move_right", "jump_button", "attack_button", "pause_button" };
		// Buttons are spaced 2 apart from the buttons object at (0, −100), so move_left is at x 0
		// and pause_button at x 8; the indexes below depend on this order of names.
		buttons.buttons = names.Select((name, i) => Hide(Box(O(name, i * 2, 0, buttons.gameObject), 1, 1, true))).ToArray();
		buttons.buttons[0].AddComponent<leftButtonScript>();
		buttons.buttons[1].AddComponent<rightButtonScript>();
		pauseButtonScript pause = buttons.buttons[4].AddComponent<pauseButtonScript>();
		pause.buttonHandler = buttons;
		pause.pauseScreen = Hide(O("pause_screen", 0, -150));
		pause.pauseBG = Hide(O("pause_bg", 0, -150));
		// The play button is under the hidden pause screen, so it appears only with it.
		playButtonScript play = O("play_button", parent: pause.pauseScreen).AddComponent<playButtonScript>();
		play.pauseScreen = pause.pauseScreen;
		play.pauseBG = pause.pauseBG;
		play.buttonHandler = buttons;

		GameObject milkBar = Hide(O("milk_bar", 0, -90));
		GameObject ready = O("ReadyText", 0, -80);
		Animator readyAnimator = ready.AddComponent<Animator>();
		// An empty parameter schedules the message at once: startReadyAnimation reaches ReadyText
		// one second after the scene is built, if the object is active then.
		readyAnimator.On("", "startReadyAnimation", 1);
		readyAnimator.On("ready", "unPause", 3);
		ReadyTextScript readyScript = ready.AddComponent<ReadyTextScript>();
		readyScript.mainCamera = camera;
		readyScript.buttonHandler = buttons;
		readyScript.milkBar = milkBar;
		BeginAnimationSkipButton skip = O("skip_button", 0, -80).AddComponent<BeginAnimationSkipButton>();
		skip.readyText = ready;
		skip.cameraMover = camera;
		skip.milkBar = milkBar;
		skip.buttonHandler = buttons;

		GameObject music = O("music");
		music.AddComponent<AudioSource>();
		music.AddComponent<levelMusicScript>();
		midgroundBackScript midground = O("midground", 0, 5).AddComponent<midgroundBackScript>();
		midground.parallaxScale = .5f;
		midground.smoothing = 50;
		midground.heroTransform = hero.transform;
		O("sky", 0, 10).AddComponent<skyMoverScript>();
		GameObject score = O("score_text", 0, -70);
		score.AddComponent<MeshRenderer>();
		score.AddComponent<TextMesh>();
		score.AddComponent<scoreLayerScript>();
		GameObject particles = O("particles", 0, -70);
		particles.AddComponent<ParticleSystem>();
		particles.AddComponent<Renderer>();
		particles.AddComponent<particleLayerScript>();

		// the hero-select coins
		GameObject llCoin = O("ll_coin", 0, -60);
		llCoin.AddComponent<Animator>();
		llCoin.AddComponent<AudioSource>();
		ladyCoinScript lady = llCoin.AddComponent<ladyCoinScript>();
		lady.lockCoin = Hide(O("lock_coin", 0, -60));
		lady.hjAnimator = O("hj_coin", 2, -60).AddComponent<Animator>();
		lady.doAnimator = O("do_coin", 4, -60).AddComponent<Animator>();
		lady.beAnimator = O("be_coin", 6, -60).AddComponent<Animator>();
		lady.ccAnimator = O("cc_coin", 8, -60).AddComponent<Animator>();

		// With the hero at y = 1, this 2×2 trigger overlaps it while the hero's x is between 3.5
		// and 6.5, where |x − 5| is under half of 2 + 1.
		GameObject question = Box(O("question", 5, 1), 2, 2, true);
		questionScript talk = question.AddComponent<questionScript>();
		// The speech objects are hidden children two units up, at (5, 3) in the world.
		talk.hjTalk = Hide(O("hj_talk", 0, 2, question));
		talk.dTalk = Hide(O("do_talk", 0, 2, question));
		talk.llTalk = Hide(O("ll_talk", 0, 2, question));
		talk.beTalk = Hide(O("be_talk", 0, 2, question));
		talk.ccTalk = Hide(O("cc_talk", 0, 2, question));
		talk.bubbleContainer = O("bubble", 0, 2, question);
		talk.bubbleContainer.AddComponent<Animator>();
		talk.bubbleTextMesh = Text("bubble_text", talk.bubbleContainer);
		talk.bubbleText = "Howdy partner! Lasso the bandit and break the wall to get the milk home.";

		// Pickups line the path: plain ones at x 10 and 12, the three coins at 14 to 18, whose
		// tags the hero turns into Constants flags, and the enemy at 24.
		Pickup("pickup_1", 10, "Pickup", 25);
		Pickup("pickup_2", 12, "Pickup", 25);
		Pickup("coin_1", 14, "Coin_1", 25);
		Pickup("coin_2", 16, "Coin_2", 25);
		Pickup("coin_3", 18, "Coin_3", 25);
		Pickup("Enemy", 24, "Enemy", 75);
		// Found by name right after Pickup creates it; it is active, so GameObject.Find returns
		// it.
		GameObject.Find("Enemy").AddComponent<Enemy>().health = 2;

		GameObject arrowArea = Box(O("arrow_area", 32, 1), 4, 2, true);
		arrowArea.AddComponent<AudioSource>();
		BE_HeroScript arrowScript = arrowArea.AddComponent<BE_HeroScript>();
		arrowScript.heroArea1 = O("hero_area_1", -1, 0, arrowArea);
		arrowScript.heroArea2 = O("hero_area_2", 1, 0, arrowArea);
		arrowScript.arrow = Hide(O("arrow", 30, 1.5f));
		arrowScript.button = O("wall_button", 44, 1.5f);
		arrowScript.button.AddComponent<SpriteRenderer>().sprite = new Sprite { name = "button_on" };
		arrowScript.button.AddComponent<AudioSource>();
		BE_buttonHandler wallButton = arrowScript.button.AddComponent<BE_buttonHandler>();
		wallButton.buttonOffImage = new Sprite { name = "button_off" };
		wallButton.doorAnimator = O("door", 46, 1).AddComponent<Animator>();

		llHeroArea pulleyArea = Box(O("pulley_area", 52, 1), 4, 2, true).AddComponent<llHeroArea>();
		pulleyArea.pulley = O("pulley", 52, 4);
		pulleyArea.pulleyAnimator = pulleyArea.pulley.AddComponent<Animator>();

		// The hit areas are children of wall, which holds wallScript, because
		// Hero_Controller.attack looks up wallScript on the hit area's parent.
		GameObject wall = O("wall", parent: O("wall_parent", 60, 1));
		wall.AddComponent<AudioSource>();
		wall.AddComponent<Animator>().On("explode", "wallDestroyed", 1);
		wallScript wallScript = wall.AddComponent<wallScript>();
		wallScript.leftHitArea = Box(O("wall_left", -2, 0, wall, "WallArea"), 1, 2, true);
		wallScript.rightHitArea = Box(O("wall_right", 2, 0, wall, "WallArea"), 1, 2, true);

		GameObject win = Box(O("win", 75, 1), 1, 4, true);
		winColliderScript winCollider = win.AddComponent<winColliderScript>();
		winCollider.buttonScript = buttons;
		winCollider.gameOverAudio = win.AddComponent<AudioSource>();
		winCollider.bubbleText = "Good job partner!";
		GameObject fizz = O("FIZZ", 80, 3);
		fizz.AddComponent<Animator>();
		Text("Fizz_Text", fizz);
		GameObject truck = O("truck", 82, 1);
		winCollider.truckAnimator = truck.AddComponent<Animator>();
		winCollider.truckAnimator.On("truckDrive", "showScreen", 1);
		truck.AddComponent<truckScript>().winScript = winCollider;
		winCollider.winScreenBG = Hide(O("win_bg", 0, -200));

		GameObject winScreen = O("WinScreen", 0, -200);
		Animator winAnimator = winScreen.AddComponent<Animator>();
		// One winTrigger sets off four timed messages: the three coins at 0.5, 1 and 1.5 seconds,
		// then startPoints at 2.
		winAnimator.On("winTrigger", "showCoin_1", .5f);
		winAnimator.On("winTrigger", "showCoin_2", 1);
		winAnimator.On("winTrigger", "showCoin_3", 1.5f);
		winAnimator.On("winTrigger", "startPoints", 2);
		winScreenScript winScript = winScreen.AddComponent<winScreenScript>();
		winCollider.winScript = winScript;
		winScript.cowgrats = Hide(O("cowgrats", parent: winScreen));
		winScript.trophies = Hide(O("trophies", parent: winScreen));
		winScript.coin1 = O("win_coin_1", parent: winScreen).AddComponent<SpriteRenderer>();
		winScript.coin2 = O("win_coin_2", parent: winScreen).AddComponent<SpriteRenderer>();
		winScript.coin3 = O("win_coin_3", parent: winScreen).AddComponent<SpriteRenderer>();
		// With four AudioSources on one object, GetComponent<AudioSource>, and so the audio
		// property, returns only the first, winTrumpet; each sound is reached through its own
		// field.
		winScript.winTrumpet = winScreen.AddComponent<AudioSource>();
		winScript.coinSound = winScreen.AddComponent<AudioSource>();
		winScript.pointsSound = winScreen.AddComponent<AudioSource>();
		winScript.gallonAudio = winScreen.AddComponent<AudioSource>();
		winScript.pointsText = Text("points_text", winScreen);
		winScript.gallonsText = Text("gallons_text", winScreen);
		winScript.bronze = Medal("bronze", winScreen);
		winScript.silver = Medal("silver", winScreen);
		winScript.gold = Medal("gold", winScreen);
		// The replay, levels and quit buttons stay hidden until win_buttons is shown.
		winScript.buttons = Hide(O("win_buttons", parent: winScreen));
		winScript.winButtonAnimator = winScript.buttons.AddComponent<Animator>();
		O("replay_button", parent: winScript.buttons).AddComponent<replayButtonScript>();
		O("levels_button", parent: winScript.buttons).AddComponent<levelsButtonScript>();
		O("quit_button", parent: winScript.buttons).AddComponent<quit_btn_script>();
	}
}
