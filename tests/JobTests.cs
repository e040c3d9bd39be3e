/*
 * Drives Example.Run with the user's commands and checks positions, turns, scales, sprite names,
 * sounds and which objects are active. Lookups go through GameObject.Find, which sees only active
 * objects, so a null means hidden or gone. The engine's object list and the one GameManager are
 * static and shared between tests, so each test begins with a load and first sets the GameManager
 * fields its level reads. Times are seconds of 0.02-second frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each job of ../shared/JOBS.md run through the example's level list as a user runs it. The
/// engine and GameManager are shared, so the tests run one after another and each sets what it
/// relies on.
/// </summary>
public class JobTests {
	/// <summary>
	/// The same instance the scripts read; it is made here if no script has made it yet.
	/// </summary>
	static GameManager game = GameManager.Instance;

	static void Run (params string[] commands) {
		foreach (string command in commands) {
			Example.Run (command);
		}
	}

	static GameObject Find (string name) {
		return GameObject.Find (name);
	}

	/// <summary>
	/// Both coordinates to within 0.01 world units, one pixel at the example's 100 pixels a unit.
	/// </summary>
	static void At (string name, float x, float y) {
		Assert.Equal (x, Find (name).transform.position.x, 0.01f);
		Assert.Equal (y, Find (name).transform.position.y, 0.01f);
	}

	[Fact]
	public void SplashIntroPlaysInOrder () {
		Run ("load 0");
		Assert.True (Find ("Sp_Player").GetComponent<tk2dSpriteAnimator> ().Playing);
		Assert.Null (Find ("Brokenscreen"));
		// The intro is timed from the load: 2.2 s later the football is turned 180 degrees at half
		// scale and the broken screen shows, and its sound starts only within the next 0.4 s.
		Run ("wait 2.2");
		Assert.Equal (180, Find ("Sp_Football").transform.eulerAngles.z, 0.01f);
		Assert.Equal (0.5f, Find ("Sp_Football").transform.localScale.x, 0.01f);
		Assert.NotNull (Find ("Brokenscreen"));
		Assert.False (Find ("Forward").audio.isPlaying);
		Run ("wait 0.4");
		Assert.True (Find ("Forward").audio.isPlaying);
		Run ("wait 1.1");
		Assert.Equal (0.1f, Find ("Sp_Football").transform.localScale.x, 0.01f);
		At ("Sp_Football", 0.717f, 2.313f);
		At ("MoreFun", -6, -1.2f);
		Run ("wait 1.5");
		At ("Play", 0.135f, 0.58f);
		At ("MoreFun", -2.197f, -1.203f);
	}

	[Fact]
	public void BackgroundMusicIsKeptOnce () {
		// Going back to level 0 builds a second BgSound beside the one kept across loads; only one
		// may remain, and it must still be playing.
		Run ("load 0", "load 6", "load 0");
		GameObject bgSound = Assert.Single (Engine.objects, o => o.name == "BgSound");
		Assert.True (bgSound.audio.isPlaying);
	}

	[Fact]
	public void ButtonsWobble () {
		Run ("load 0");
		Assert.Equal (5, Find ("Play").transform.eulerAngles.z, 0.01f);
		Run ("wait 0.24");
		// Within one degree, as the reading falls between frames.
		Assert.Equal (-5, Find ("MoreFun").transform.eulerAngles.z, 1);
		Run ("wait 0.22");
		Assert.Equal (5, Find ("MoreFun").transform.eulerAngles.z, 1);
	}

	[Fact]
	public void BallStyleIsHandedOn () {
		// Each click takes three frames; the wait of 1.1 s lets all three turns reach 180 degrees.
		Run ("load 6", "click Ss_RollerOne", "click Ss_RollerTwo", "click Ss_Wal", "wait 1.1");
		foreach (string roller in new [] { "Ss_RollerOne", "Ss_RollerTwo", "Ss_Wal" }) {
			Assert.Equal (180, Find (roller).transform.eulerAngles.z, 0.01f);
		}
		Run ("click Ss_BtnOneBg");
		Assert.True (Find ("Ss_BtnOneBg").GetComponent<tk2dSpriteAnimator> ().Playing);
		Run ("load 8");
		// The ball chosen on level 6 decides which grid names level 8 shows: after the first
		// button "ball_1_ (1", after the second "ball_2_ (1" and no first.
		Assert.Equal ("ball_1_ (1)", Example.SpriteName (Find ("ball_1_ (1")));
		Run ("load 6", "click Ss_BtnTwoBg", "load 8");
		Assert.Equal ("ball_2_ (1)", Example.SpriteName (Find ("ball_2_ (1")));
		Assert.Null (Find ("ball_1_ (1"));
	}

	[Fact]
	public void ColourGridPicksAndLeaves () {
		game.i_SelectedBall = 2;
		Run ("load 8");
		Assert.NotNull (Find ("bgDialog"));
		// Counted over Engine.objects, so inactive objects count too.
		Assert.Equal (15, Engine.objects.Count (o => o.name.StartsWith ("ball_2_ (")));
		At ("ball_2_ (7", -1.814f, 0.3f);
		Run ("click ball_2_ (4");
		Assert.Equal (4, game.i_SelectedColor);
		Assert.NotNull (Find ("Accessories"));
		// The dialog's cross and Escape both lead back to level 6, whose SelectionScene is active
		// as soon as that level is built.
		Run ("load 8", "click crossDialog");
		Assert.NotNull (Find ("SelectionScene"));
		Run ("load 8", "key Escape");
		Assert.NotNull (Find ("SelectionScene"));
	}

	[Fact]
	public void AccessoryFlagIsPicked () {
		game.i_SelectedBall = 2;
		game.i_SelectedColor = 4;
		Run ("load 10");
		// With ball 2 and colour 4 chosen, only the second football stays and shows that colour;
		// flag and sticker start at index 0.
		Assert.Equal ("ball_2_ (4)", Example.SpriteName (Find ("A_Football_2")));
		Assert.Null (Find ("A_Football_1"));
		Assert.Equal ("flag_ (0)", Example.SpriteName (Find ("A_Flag")));
		Assert.Equal ("stick_0", Example.SpriteName (Find ("A_Sticker")));
		Run ("click BtnFlag");
		Assert.Null (Find ("BtnFlag"));
		Assert.Equal ("flag (15)", Example.SpriteName (Find ("flag (15")));
		Run ("click flag (3");
		Assert.Equal ("flag_ (3)", Example.SpriteName (Find ("A_Flag")));
		Assert.Null (Find ("flag (1"));
		Assert.All (new [] { "BtnFlag", "BtnSticker", "BtnFwd", "BtnBack" }, button => Assert.NotNull (Find (button)));
	}

	[Fact]
	public void AccessoryStickerIsPickedAndCrossChangesNothing () {
		game.i_SelectedBall = 1;
		game.i_SelectedColor = 2;
		Run ("load 10");
		Assert.Equal ("ball_1_ (2)", Example.SpriteName (Find ("A_Football_1")));
		Assert.Null (Find ("A_Football_2"));
		Run ("click BtnSticker", "click stick (5");
		Assert.Equal ("stick_5", Example.SpriteName (Find ("A_Sticker")));
		Run ("click BtnFlag", "click crossDialog");
		Assert.Null (Find ("flag (1"));
		Assert.NotNull (Find ("BtnFlag"));
		Assert.Equal ("flag_ (0)", Example.SpriteName (Find ("A_Flag")));
		Assert.Equal ("stick_5", Example.SpriteName (Find ("A_Sticker")));
	}

	[Fact]
	public void CuttingShowsTheChosenBall () {
		game.i_SelectedBall = 1;
		Run ("load 7");
		Renderer particles = Find ("LeatherParticle").GetComponent<Renderer> ();
		Assert.Equal (10, particles.sortingOrder);
		Assert.Equal ("New Layer 2", particles.sortingLayerName);
		Assert.NotNull (Find ("FootballFirst"));
		Assert.Null (Find ("FootballSecond"));
		game.i_SelectedBall = 2;
		Run ("load 7");
		Assert.Null (Find ("FootballFirst"));
		Assert.NotNull (Find ("FootballSecond"));
	}

	[Fact]
	public void StoreGoesBackToTheSceneThatOpenedIt () {
		game.i_SceneNo = 0;
		Run ("load 9");
		Assert.False (Find ("StoreSound").audio.isPlaying);
		Run ("click Back");
		Assert.NotNull (Find ("Splash"));
		Run ("load 9", "click Cross");
		Assert.NotNull (Find ("Splash"));
		game.i_SceneNo = 1;
		Run ("load 9");
		Assert.True (Find ("StoreSound").audio.isPlaying);
		// Reset to 0 for whatever test runs next.
		game.i_SceneNo = 0;
	}

	[Fact]
	public void BackgroundScrollsAndLoops () {
		Run ("load 0", "wait 0.5");
		Assert.Equal (-5.2f, Find ("Background part 0").transform.position.x, 0.01f);
		Run ("wait 0.5");
		// After another 0.5 s, part 0 has moved behind part 2, one width of 9.6 units to its
		// right.
		Assert.Equal (Find ("Background part 2").transform.position.x + 9.6f, Find ("Background part 0").transform.position.x, 0.01f);
		Find ("Background").GetComponent<ScrollingScript> ().isLinkedToCamera = true;
		Run ("wait 0.5");
		// With isLinkedToCamera set, the main camera is expected at x = -5 after 0.5 s more.
		Assert.Equal (-5, Camera.main.transform.position.x, 0.01f);
	}
}
