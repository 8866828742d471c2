/*
 * Plays the example's levels through Host.Run commands and checks what the engine holds
 * afterwards: objects, components, GUI.drawn, Titlescreen.gameState, Time.timeScale and the ad
 * counters. A fresh instance per test resets PlayerPrefs, the time scale and the quit flag and
 * rebuilds level 0; that state is static, so tests run one at a time. Ad counters are never reset,
 * so tests compare them with their value at the start.
 */
using System;
using com.example.googleplayplugin;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the example's levels through its commands, from a fresh start.
public class GameTests {
	public GameTests () {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Application.quitted = false;
		Host.Start();
	}

	/// <summary>
	/// Four frames in all: one so the title draws playBtn for the click to find, the click's own,
	/// then two for the game to start.
	/// </summary>
	static void Play () { Do("frames 1", "click playBtn", "frames 2"); }

	static void Do (params string[] commands) {
		foreach (var c in commands) Assert.True(Host.Run(c), c);
	}

	/// <summary>
	/// Runs one frame at a time until done holds or the budget is spent, then checks once more; the
	/// default 400 frames is 20 seconds of game time at timeScale 1.
	/// </summary>
	static bool Until (Func<bool> done, int frames = 400) {
		for (; !done() && frames > 0; frames--) Do("frames 1");
		return done();
	}

	static GameObject Find (string name) { return Engine.objects.Find(o => o.name == name); }
	static T Get<T> (string name) where T : Component { return Find(name).GetComponent<T>(); }
	static (string name, string texture, Rect rect) Drawn (string name) { return GUI.drawn.Find(d => d.name == name); }

	// puts the player that far to the side of the enemy
	static void Near (string enemy, float distance) {
		// Moves the player along x only; the move command itself runs no frame.
		var p = Find(enemy).transform.position;
		Do($"move Player {p.x + distance} {p.y} {p.z}");
	}

	[Fact]
	public void TitleShowsAnAdThenPlayStartsTheGame () {
		int ads = HZInterstitialAd.shown;
		Do("frames 3");
		Assert.Equal("Idle", Titlescreen.gameState);
		Assert.Equal("playBtn", Drawn("playBtn").name);
		Assert.Equal(ads + 1, HZInterstitialAd.shown);
		Do("click playBtn", "frames 2");
		Assert.Equal("GameOn", Titlescreen.gameState);
		Assert.True(Get<FPSInputController>("Player").enabled && Get<GunHanddle>("Player").enabled && Get<PlayerHealth>("Player").enabled);
		Assert.True(Find("HUD").activeSelf && Find("Enemy2").activeSelf);
	}

	[Fact]
	public void MoreOpensTheDevelopersStorePage () {
		Do("frames 1", "click moreBtn");
		Assert.Equal("https://play.google.com/store/apps/developer?id=SelbeZa", Application.openedURL);
	}

	[Fact]
	public void SoundButtonPausesAndPlaysTheMusic () {
		// The click command runs the frame that handles it; the extra frame redraws the button
		// with its new background.
		Do("frames 1", "click soundBtn", "frames 1");
		Assert.Equal("paused", Get<AudioSource>("Title").state);
		Assert.Equal("sound_off", Drawn("soundBtn").texture);
		Do("click soundBtn", "frames 1");
		Assert.Equal("playing", Get<AudioSource>("Title").state);
		Assert.Equal("sound_on", Drawn("soundBtn").texture);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsWork () {
		Play();
		int ads = HZInterstitialAd.shown;
		Do("click PauseBtn", "frames 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(ads + 1, HZInterstitialAd.shown);
		Assert.False(Find("Enemy0").activeSelf);
		Do("click ResumeBtn", "frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Find("Enemy0").activeSelf);
		var player = Find("Player");
		Do("click PauseBtn", "frames 1", "click RestartBtn", "frames 2");
		Assert.NotSame(player, Find("Player"));
		Assert.Equal("GameOn", Titlescreen.gameState);
		Assert.Equal(1, Time.timeScale);
		Do("click PauseBtn", "frames 1", "click MainMenuBtn", "frames 2");
		Assert.Equal("Idle", Titlescreen.gameState);
		Assert.Equal("playBtn", Drawn("playBtn").name);
	}

	[Fact]
	public void HudCountsDownTheTimeAndEnemiesThenTimeRunsOut () {
		Play();
		Do("frames 1");
		Assert.Equal("Time Left :03:19 Sec", Get<GUIText>("Timer").text);
		Assert.Equal("Enemies Left : 3", Get<GUIText>("EnemiesLeft").text);
		Do("frames 40");
		// 40 frames at 20 a second are two seconds: 03:19 becomes 03:17.
		Assert.Equal("Time Left :03:17 Sec", Get<GUIText>("Timer").text);
		for (int i = 0; i < 20; i++) Do("click healthBar"); // taps on the screen do not speed the clock
		// Each click runs one frame, so 20 clicks are one second more: 03:16.
		Assert.Equal("Time Left :03:16 Sec", Get<GUIText>("Timer").text);
		// 8000 frames are 400 seconds, more than the 196 left.
		Assert.True(Until(() => Titlescreen.gameState == "GameOver", 8000));
		Do("frames 1", "click MainMenuBtn", "frames 2");
		Assert.Equal("Idle", Titlescreen.gameState);
	}

	[Fact]
	public void EnemyPatrolsBetweenItsPlanes () {
		Play();
		var enemy = Get<EnemyAI>("Enemy0");
		foreach (var plane in new[] { enemy.plane, enemy.plane1, enemy.plane })
			Assert.True(Until(() => Vector3.Distance(enemy.transform.position, plane.position) <= 1));
	}

	[Fact]
	public void NearEnemyFacesChasesAndBurnsThePlayer () {
		Play();
		Near("Enemy0", 6);
		Do("frames 1");
		var enemy = Find("Enemy0").transform;
		var player = Find("Player").transform;
		Assert.Equal("Fire_walking", Get<Animation>("Enemy0").playing);
		// A dot product above 0.99 means the enemy faces the player within about 8 degrees.
		Assert.True(Vector3.Dot(enemy.forward, (player.position - enemy.position).normalized) > 0.99f);
		Assert.True(Find("Fire0").activeSelf);
		Do("frames 40");
		Assert.True(Find("Fire0").activeSelf);
		// Once its EnemyAI is off, the enemy must stay within 3 units of the player and not move
		// for 20 frames.
		Assert.True(Until(() => !enemy.GetComponent<EnemyAI>().enabled));
		var stop = enemy.position;
		Do("frames 20");
		Assert.True(Vector3.Distance(enemy.position, player.position) <= 3 && Vector3.Distance(enemy.position, stop) == 0);
	}

	[Fact]
	public void EnemyInFrontHurtsThePlayerUntilGameOver () {
		Play();
		Near("Enemy0", 5);
		var health = Get<PlayerHealth>("Player");
		Assert.True(Until(() => health.curHealth < 100));
		Assert.Equal(90, health.curHealth);
		Assert.Equal("playing", Get<AudioSource>("Enemy0").state);
		Do("frames 1");
		Assert.Equal(180, Drawn("healthBar").rect.width);
		Assert.Equal("blood", Drawn("blood").name);
		// Counting from the first hit's frame, health is 90 after 39 frames and 80 after 41, so
		// the second 10-point hit lands 40 or 41 frames later.
		Do("frames 38");
		Assert.Equal(90, health.curHealth);
		Do("frames 2");
		Assert.Equal(80, health.curHealth);
		Assert.True(Until(() => Titlescreen.gameState == "GameOver"));
		Assert.Equal(0, health.curHealth);
		Assert.Equal(0, Time.timeScale);
		Do("frames 1", "click RestartBtn", "frames 2");
		Assert.Equal("GameOn", Titlescreen.gameState);
		Assert.Equal(100, Get<PlayerHealth>("Player").curHealth);
		Do("move Enemy1 304 81.665 290", "move Player 302 81.665 293"); // two enemies in front: both attack at once
		Assert.True(Until(() => Get<PlayerHealth>("Player").curHealth < 100));
		// A first drop of 20 rather than 10 shows both hits landed in the same frame.
		Assert.Equal(80, Get<PlayerHealth>("Player").curHealth);
	}

	[Fact]
	public void ShotEnemiesDieAndTheLastCompletesTheGame () {
		Play();
		Do("hit Enemy0", "frames 1");
		Assert.Equal("Daying_on_belt", Get<Animation>("Enemy0").playing);
		Assert.Equal("Enemies Left : 2", Get<GUIText>("EnemiesLeft").text);
		Near("Enemy0", 2);
		// 300 frames, 15 seconds, beside the dead enemy leave the player's health at 100.
		Do("frames 300");
		Assert.Equal(100, Get<PlayerHealth>("Player").curHealth);
		Do("hit Enemy1", "hit Enemy2", "frames 1");
		Assert.Equal("GameComplete", Titlescreen.gameState);
		Do("click MainMenuBtn", "frames 2");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal("Idle", Titlescreen.gameState);
	}

	[Fact]
	public void EscapeAsksBeforeQuitting () {
		Play();
		Do("key Escape");
		Assert.Equal("GameQuit", Titlescreen.gameState);
		Do("click NoBtn", "frames 1");
		Assert.Equal("GameOn", Titlescreen.gameState);
		Assert.False(Application.quitted);
		Do("key Escape", "click YesBtn");
		Assert.True(Application.quitted);
		// Reset by hand so level 1's Escape can be checked; Main would stop reading commands once
		// it is set.
		Application.quitted = false;
		Do("level 1", "key Escape");
		Assert.True(Application.quitted);
	}

	[Fact]
	public void CameraFollowsThePlayer () {
		Play();
		Do("move Player 10 20 30", "frames 1");
		var camera = Find("Camera").transform.position;
		// The camera takes the player's x and z but keeps the height it was built at, the start's
		// 81.665 plus 2.
		Assert.Equal((10, 83.665f, 30), (camera.x, camera.y, camera.z));
	}

	[Fact]
	public void AdmobShowsOneInterstitialOnceLoaded () {
		int shown = playads.shown;
		Do("level 1", "frames 1");
		// The plug-in reports an interstitial loaded only from the second check after the request,
		// so the first frame shows none and ten more show exactly one.
		Assert.Equal(shown, playads.shown);
		Do("frames 10");
		Assert.Equal(shown + 1, playads.shown);
	}

	[Fact]
	public void UnityAdShowsOnceReady () {
		int shown = Advertisement.shown;
		Do("level 1", "frames 1");
		// The level loads at the end of the level command's frame, so frames 1 is level 1's first
		// frame.
		Assert.Equal(shown + 1, Advertisement.shown);
	}

	[Fact]
	public void WalkerWalksAndStopsTimeWhenTouched () {
		Do("level 1", "frames 1");
		Assert.Equal("Walking", Get<Animation>("Walker").playing);
		Do("trigger Walker");
		Assert.Equal(0, Time.timeScale);
		// Reset by hand so that the 0 after the hit comes from the hit itself.
		Time.timeScale = 1;
		Do("hit Walker");
		Assert.Null(Find("Walker"));
		Assert.Equal(0, Time.timeScale);
	}
}
