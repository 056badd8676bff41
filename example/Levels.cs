// The engine's part: builds each level from the scripts as its scene wires them, runs it and plays a little.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds game objects with the components and fields each game script reads, and Main plays the
/// game through three levels. Go is the base of every other helper, and Add puts one component on a
/// fresh object. Bot, City, Player and Car each return the component the caller works with next.
/// Car needs the PlayerControl that Player returns, because the player's object heads the
/// VehicleEntry's list of people. Main seeds Random, then steps frames until each awaited level
/// name is loaded, sending the messages that buttons and triggers would send.
/// </summary>
public static class Levels {
	public static GameObject Go (string name = "", string tag = "Untagged", bool active = true) {
		var g = new GameObject (name) { tag = tag };
		// Only false changes anything, since a new object starts active; components added later to
		// an inactive object get no OnEnable call.
		g.SetActive (active);
		return g;
	}
	public static T Add<T> (string name = "", string tag = "Untagged") where T : Component, new () => Go (name, tag).AddComponent<T> ();
	public static Texture[] Textures () => new[] { new Texture (), new Texture (), new Texture () };

	// A bot, and the ragdoll prefab that it leaves.
	public static BotAi Bot (string name) {
		var g = Go (name, "bot");
		var b = g.AddComponent<BotAi> ();
		b.Agent = g.AddComponent<NavMeshAgent> ();
		b.anim = g.AddComponent<Animator> ();
		g.AddComponent<Collider> ();
		// The ragdoll prefab stays inactive, so Frame never runs it, but Instantiate makes an
		// active clone named "ragdoll(Clone)", which the tests look up by that name.
		b.ragboll = Go ("ragdoll", active: false);
		b.ragboll.AddComponent<BotRespawn> ();
		// An empty object at the origin serves as the bot's spawn point.
		b.spawn = Go ().transform;
		return b;
	}

	// "city": the kill counter and the bot spawner.
	public static botspawn City (int cur) {
		var city = Go ("city");
		city.AddComponent<kills> ().KillText = Add<Text> ();
		var s = city.AddComponent<botspawn> ();
		s.cur = cur;
		s.bots = new[] { Bot ("bot").gameObject, Bot ("bot 2").gameObject };
		// The prefabs are hidden so that Frame gives them no Start or Update; the spawner's clones
		// of them are active.
		System.Array.ForEach (s.bots, b => b.SetActive (false));
		s.spawns = new[] { Go (), Go () };
		// The second spawn point is at x 30, so every spawned bot stands at x 0 or x 30, which the
		// spawner test checks with x % 30 == 0.
		s.spawns [1].transform.position = new Vector3 (30, 0, 0);
		return s;
	}

	public static PlayerControl Player () {
		var g = Go ("Player", "Player");
		var p = g.AddComponent<PlayerControl> ();
		p.namejos = "move";
		p.anim = g.AddComponent<Animator> ();
		g.AddComponent<AudioSource> ();
		g.AddComponent<Collider> ();
		p.HpText = Add<Text> ();
		p.root = Go ("ragdoll", active: false);
		p.StateObjects = new[] { Go (), Go (), Go (active: false) };
		return p;
	}

	// A car, with its entry and run-over triggers, and the level's VehicleEntry.
	public static CarEntryTrigger Car (PlayerControl player) {
		var e = Add<VehicleEntry> ();
		e.EnterButton = Go (active: false);
		e.butex = Go (active: false);
		// The player's own object must come first: while driving, the test expects these five to
		// show 00111, and 11000 after getting out.
		e.people = new[] { player.gameObject, Go (), Go (active: false), Go (active: false), Go (active: false) };
		e.texx = Add<Text> ();
		e.camerra = Add<PlayerCamera> ();
		e.paint = Add<carpaint> ();
		e.paint.cartext = new Texture [3];
		var g = Go ("car", "car");
		var car = g.AddComponent<CarControllerV2> ();
		g.AddComponent<Rigidbody> ();
		g.AddComponent<Collider> ();
		g.AddComponent<HitSpeedTrigger> ().cart = car;
		var c = g.AddComponent<CarEntryTrigger> ();
		e.cont = c.car = car;
		c.EntryZone = e;
		c.exeet = Go ();
		c.carrr = car.transform;
		c.carmat = new Material ();
		c.textccc = Textures ();
		return c;
	}

	// Frames of a tenth of a second until the level is loaded, play handing each its part.
	static void Run (string level, int frames, System.Action<int> play) {
		// Each frame is 0.1 s, so 100 frames are ten seconds; play gets the frame number, counted
		// from 1, before that frame runs.
		for (int f = 1; f <= frames && Application.loadedLevelName != level; f++) {
			play (f);
			Engine.Frame (0.1f);
		}
	}

	static void Main () {
		// A fixed seed makes Random.Range give the same sequence on every run, so the printed
		// lines repeat.
		Random.seed = 1;
		Application.LoadLevel ("splash");
		Add<TimedLevelLoader> ();
		// The splash loader is expected to load "bol" after five seconds, about fifty frames here.
		Run ("bol", 100, f => { });
		Go ("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTISInterstitial> ();
		var h = Add<HealthRegen> ();
		h.TimerText = Add<Text> ();
		Run ("gamee", 1000, f => {
			// Once a second the loading screen gets hh, and every three seconds its text is
			// printed, until the level becomes "gamee".
			if (f % 10 == 0) h.gameObject.SendMessage ("hh");
			if (f % 30 == 0) Debug.Log (h.TimerText.text);
		});
		// Loading "gamee" destroyed every object, so the city, player and car are built anew.
		var kills = City (5).GetComponent<kills> ().KillText;
		var p = Player ();
		var c = Car (p);
		Run (null, 100, f => {
			// At frame 5 the player touches the car's trigger; at frame 10 vho puts the player in,
			// and 8 m/s forward reads as 8 × 3.6 = 28.8 km/h.
			if (f == 5) c.gameObject.SendMessage ("OnTriggerEnter", p.GetComponent<Collider> ());
			if (f == 10) {
				c.EntryZone.gameObject.SendMessage ("vho");
				c.rigidbody.velocity = new Vector3 (0, 0, 8);
			}
			// With no physics the car is moved by hand: 8 × 0.1 = 0.8 units a frame.
			c.transform.position += c.rigidbody.velocity * 0.1f;
			// At 28.8 km/h the car is faster than the 21.6 km/h at which the run-over test already
			// counts a kill.
			if (f == 30) c.gameObject.SendMessage ("OnTriggerEnter", GameObject.Find ("bot(Clone)").GetComponent<Collider> ());
			if (f % 20 == 0) Debug.Log (c.EntryZone.texx.text + "  " + p.HpText.text + "  " + kills.text);
		});
	}
}
