/*
 * Checks each game script on objects built by the Levels helpers, sending the messages that a
 * button, trigger or touch would send and stepping time with Engine.Frame. Tests share static
 * state (the object list, PlayerPrefs, Time and Console output), so parallel runs are turned off.
 * PlayerPrefs survives between tests, so kill counts are checked as a rise over the value read
 * before.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Levels;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// A test a job of shared/JOBS.md, on the example's wiring, each from an empty level.
public class Jobs {
	/// <summary>
	/// xUnit builds a new instance for each test, so every test starts with the last test's objects
	/// destroyed and time running, which the map test stops.
	/// </summary>
	public Jobs () { Application.LoadLevel (""); Time.timeScale = 1; }

	/// <summary>
	/// A body that gets hit: it counts each hp message it receives.
	/// </summary>
	class Hits : MonoBehaviour { public int n; void hp () { n++; } }

	/// <summary>
	/// Sends the Collider on other's object, or null when other is null; the stub passes it only to
	/// methods that take a parameter.
	/// </summary>
	static void Tap (Component c, string message, Component other = null) { c.gameObject.SendMessage (message, other?.GetComponent<Collider> ()); }
	static Collider Body (string tag) => Add<Collider> (tag, tag);
	/// <summary>
	/// An active object and then an inactive one give "10".
	/// </summary>
	static string Shown (params GameObject[] all) => string.Concat (all.Select (g => g.activeSelf ? 1 : 0));
	static int Kills () => PlayerPrefs.GetInt ("kill");
	static GameObject[] Clones (string name) => GameObject.all.Where (g => g.name.StartsWith (name) && g.name.EndsWith ("(Clone)")).ToArray ();
	/// <summary>
	/// Debug.Log in the stub writes to Console, so this captures every line logged while a runs.
	/// </summary>
	static string Out (Action a) { var o = new System.IO.StringWriter (); Console.SetOut (o); a (); return o + ""; }

	[Fact]
	public void MainMenuLoadsTheGameAndOpensPages () {
		var m = Add<MainMenu> ();
		// Each of the two buttons is expected to log exactly one OpenURL line.
		Assert.Equal ("OpenURL https://play.google.com/store/apps/developer?id=DormeTix\nOpenURL http://vk.com/dormetix\n", Out (() => { Tap (m, "mann"); Tap (m, "vk"); }));
		Tap (m, "game");
		// The game button is expected to load the level by index 2.
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void SplashLoadsBolAfterFiveSeconds () {
		Add<TimedLevelLoader> ();
		// The loader must not fire after 4.9 s in all, and must by 5.1 s.
		Engine.Frame (4.9f);
		Assert.Empty (Application.loadedLevelName);
		Engine.Frame (0.2f);
		Assert.Equal ("bol", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingGrowsShowsTheAdOnceAndLoadsGamee () {
		Go ("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTISInterstitial> ();
		var h = Add<HealthRegen> ();
		h.TimerText = Add<Text> ();
		Engine.Frame (4);
		// The ad line is expected once, between the seventh and eighth hh; the digits written
		// before each message show where it falls.
		Assert.Equal ("1234567ll\nInterstitial ad shown\n8", Out (() => { for (int i = 1; i < 9; i++) { Console.Write (i); Tap (h, "hh"); } }));
		Engine.Frame (0);
		Assert.Equal ("HP: 42/100", h.TimerText.text);
		// At progress 99 a frame of zero time must not load, while a 0.1 s frame must.
		h.Progress = 99;
		Engine.Frame (0);
		Assert.Empty (Application.loadedLevelName);
		Engine.Frame (0.1f);
		Assert.Equal ("gamee", Application.loadedLevelName);
	}

	[Fact]
	public void MapPausesUntilTheControlsComeBack () {
		var m = Add<MapToggle> ();
		m.mappp = Go (active: false);
		m.control = Go ();
		Tap (m, "mapp");
		// Opening the map is expected to stop time and swap which of map and controls is shown;
		// contt undoes both.
		Assert.Equal ((0f, "10"), (Time.timeScale, Shown (m.mappp, m.control)));
		Tap (m, "contt");
		Assert.Equal ((1f, "01"), (Time.timeScale, Shown (m.mappp, m.control)));
	}

	[Fact]
	public void CameraFollowsItsTarget () {
		var c = Add<PlayerCamera> ();
		// With no target, Update must neither throw nor log, since Frame prints any exception's
		// message.
		Assert.Empty (Out (() => Engine.Frame (1)));
		c.target = Go ().transform;
		c.target.position = new Vector3 (1, 2, 3);
		c.target.rotation = Quaternion.Euler (0, 90, 0);
		Engine.Frame (1);
		var p = c.transform.position;
		// The target faces +x after a 90° turn about y; one second later the camera is expected 15
		// behind it along x and 5 above, at (1 − 15, 2 + 5, 3), facing the same way.
		Assert.Equal ("-14 7 3 90", $"{p.x:0} {p.y:0} {p.z:0} {c.transform.eulerAngles.y:0}");
	}

	[Fact]
	public void PlayerDrivesTheCar () {
		var p = Player ();
		var c = Car (p);
		var e = c.EntryZone;
		// Cleared so that the assert shows the trigger itself sets it.
		e.cont = null;
		Tap (c, "OnTriggerEnter", p);
		Assert.True (e.EnterButton.activeSelf && e.cont == c.car && e.camerra.target == c.transform && e.exete == c.exeet && e.paint.CarMaterial == c.carmat && e.paint.cartext [2] == c.textccc [2]);
		Tap (c, "OnTriggerExit", p);
		Assert.False (e.EnterButton.activeSelf);
		Tap (e, "vho");
		// 10 m/s reads as 10 × 3.6 = 36 km/h, and the player is expected to be moved to the car's
		// x.
		c.rigidbody.velocity = c.transform.position = new Vector3 (10, 0, 0);
		Engine.Frame (0.1f);
		Assert.True (Shown (e.people) == "00111" && c.car.canControl && e.butex.activeSelf && p.transform.position.x == 10 && e.texx.text == "Speed: 36");
		Tap (e, "vhoex");
		Engine.Frame (0.1f);
		// After getting out, the player is expected at the exit point, which stands at the origin.
		Assert.True (Shown (e.people) == "11000" && !c.car.canControl && !e.butex.activeSelf && p.transform.position.x == 0);
		Tap (e, "exeee");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PaintAndSkinsWrapAtBothEnds () {
		var p = Add<carpaint> ();
		p.CarMaterial = new Material ();
		p.cartext = Textures ();
		var m = Add<manselect> ();
		m.ManMaterial = new Material ();
		m.textu = Textures ();
		// Starting at texture 0, left wraps to 2, right wraps to 0 and right gives 1, the index
		// both asserts expect.
		foreach (var s in "left right right".Split ()) {
			Tap (p, s);
			Tap (m, s);
		}
		Engine.Frame (0);
		Assert.True (p.CarMaterial.mainTexture == p.cartext [1] && m.ManMaterial.mainTexture == m.textu [1]);
		Tap (m, "menuu");
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void PlayerMovesKicksAndDies () {
		var p = Player ();
		EasyJoystick.Touch ("move", new Vector2 (0.5f, 1));
		EasyJoystick.Touch ("other", new Vector2 (1, 0));
		// Only the stick named "move" drives the animator: axis y 1 gives beg 1 and x 0.5 gives
		// left −0.5.
		Assert.Equal ((1f, -0.5f), (p.anim.GetFloat ("beg"), p.anim.GetFloat ("left")));
		EasyJoystick.Touch ("move", new Vector2 (), true);
		Assert.Equal (0, p.anim.GetFloat ("beg"));
		var bot = Body ("bot").gameObject.AddComponent<Hits> ();
		Engine.Frame (0.5f);
		Tap (p, "kickk");
		Tap (p, "OnTriggerEnter", bot);
		// Of the kicks that follow at these spacings, exactly two are expected to land on the bot.
		foreach (var t in new[] { 0, 0, 0.3f, 0.2f }) {
			Engine.Frame (t);
			Tap (p, "kickk");
		}
		Assert.Equal (2, bot.n);
		Tap (p, "hp");
		Engine.Frame (0);
		// One hit is expected to leave health between 91 and 97.
		Assert.Matches ("^9[1-7] hp$", p.HpText.text);
		p.transform.position = new Vector3 (4, 0, 0);
		// p turns false once the player is destroyed, which ends the loop; the ragdoll clone is
		// expected where the player stood, at x 4.
		for (int i = 0; p && i < 50; i++) Tap (p, "hp");
		Assert.Equal (("001", 4f, false), (Shown (p.StateObjects), GameObject.Find ("ragdoll(Clone)").transform.position.x, (bool)p));
	}

	[Fact]
	public void BotWalksChasesHitsAndDies () {
		City (0);
		var b = Bot ("bot");
		var p = Body ("Player").gameObject.AddComponent<Hits> ();
		p.transform.position = new Vector3 (5, 0, 0);
		b.spawn.position = new Vector3 (0, 0, 9);
		Engine.Frame (0.1f);
		// Before meeting the player, the bot heads for its spawn point.
		Assert.Equal (b.spawn.position, b.Agent.destination);
		Tap (b, "OnTriggerEnter", p);
		Engine.Frame (0.1f);
		// Touching the player is expected to stop the bot, and being hit makes it chase the
		// player.
		Assert.False (b.Agent.hasPath);
		Tap (b, "hp");
		Engine.Frame (0.1f);
		Assert.Equal (p.transform.position, b.Agent.destination);
		p.transform.position = new Vector3 (0.8f, 0, 0);
		for (int i = 0; i < 3; i++) Engine.Frame (0.6f);
		// With the player 0.8 away along +x, three 0.6 s frames are expected to give two hits,
		// with the bot turned to face +x (90°).
		Assert.Equal ((2, 90f), (p.n, MathF.Round (b.transform.eulerAngles.y)));
		int kills = Kills (), hits = 1;
		for (; b && hits < 20; hits++) Tap (b, "hp");
		// Counting the first hit, 5 to 10 hits kill a bot, and that adds exactly one kill.
		Assert.InRange (hits, 5, 10);
		Assert.Equal (kills + 1, Kills ());
	}

	[Fact]
	public void CopChasesThePlayer () {
		var b = Bot ("cop");
		b.IsCop = true;
		Go ("Player").transform.position = new Vector3 (0, 0, 7);
		Engine.Frame (0.1f);
		// A cop is expected to run at speed 4 toward the player's z of 7.
		Assert.Equal ((4f, 7f), (b.Agent.speed, b.Agent.destination.z));
	}

	[Fact]
	public void WaypointSendsABotOn () {
		var w = Add<Waypoint> ();
		w.spawns = new[] { Go ().transform, Go ().transform };
		var b = Bot ("bot");
		Tap (w, "OnTriggerEnter", Body ("Player"));
		Tap (w, "OnTriggerEnter", b);
		// The Player's touch is ignored; the bot is sent on to one of the waypoint's spawn points.
		Assert.Contains (b.spawn, w.spawns);
	}

	[Fact]
	public void CarRunsOverABotOnceFasterThan20 () {
		var c = Car (Player ());
		City (0);
		var b = Bot ("bot");
		Engine.Frame (0);
		c.rigidbody.velocity = new Vector3 (0, 0, 5);
		// 5 m/s is 18 km/h, too slow to kill; at 6 m/s (21.6 km/h) the first hit kills, and the
		// second finds the bot dead, adding no kill and no second ragdoll.
		Tap (c, "OnTriggerEnter", b);
		Assert.True (b);
		c.rigidbody.velocity = new Vector3 (0, 0, 6);
		int kills = Kills ();
		Tap (c, "OnTriggerEnter", b);
		Tap (c, "OnTriggerEnter", b);
		Assert.Equal ((false, kills + 1, 1), ((bool)b, Kills (), Clones ("ragdoll").Length));
	}

	[Fact]
	public void KillCounterAddsOne () {
		var k = City (0).GetComponent<kills> ();
		int kills = Kills ();
		Tap (k, "kill");
		Engine.Frame (0);
		// The counter's text is expected with the spelling "KIlls:".
		Assert.Equal ("KIlls:" + (kills + 1), k.KillText.text);
	}

	[Fact]
	public void SpawnerPutsBotsAtSpawnPoints () {
		City (6);
		Engine.Frame (0);
		Assert.Equal (6, Clones ("bot").Length);
		// Clones are expected 10 above the spawn points, which stand at y 0, at x 0 or 30.
		Assert.All (Clones ("bot"), g => Assert.True (g.transform.position.y == 10 && g.transform.position.x % 30 == 0));
	}

	[Fact]
	public void RagdollRespawnsABotAfterSixSeconds () {
		City (0);
		var r = Add<BotRespawn> ();
		// The ragdoll is expected to last until six seconds, then destroy itself and leave one new
		// bot clone.
		Engine.Frame (5.9f);
		Assert.True (r);
		Engine.Frame (0.2f);
		Assert.False (r);
		Assert.Single (Clones ("bot"));
	}

	[Fact]
	public void GarageParksTheCarOrSendsItBack () {
		var g = Add<ingarage> ();
		g.panel = Go (active: false);
		g.panel1 = Go ();
		g.garspawn = Go ();
		g.garspawn.transform.position = Vector3.up;
		g.spawnn = Go ();
		var car = Body ("car").gameObject.AddComponent<Rigidbody> ();
		Tap (g, "OnTriggerEnter", Body ("Player"));
		Assert.False (g.panel.activeSelf);
		Tap (g, "OnTriggerEnter", car);
		Assert.Equal ("10", Shown (g.panel, g.panel1));
		// Both answers stop the car: yes parks it at garspawn (y 1), and no sends it to spawnn (y
		// 0).
		foreach (var (answer, y) in new[] { ("yes", 1f), ("no", 0f) }) {
			car.velocity = Vector3.up;
			Tap (g, answer);
			Assert.Equal ((0f, y), (car.velocity.magnitude, car.transform.position.y));
		}
		Assert.False (g.panel.activeSelf);
	}
}
