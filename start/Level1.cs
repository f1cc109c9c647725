// Scene builders: the store scene both levels share (managers, 3D stand) and Level1's own parts.
// World layout (x, z), seen from above: street at z 8, door z 6, register line z 3, pots z -2, smoke table z -6.
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Store builds every part under the root first; the root is switched on only at the end.
	/// </summary>
	public static void Level1() { Activate(Store(1)); }

	static void Activate(GameObject root) { root.SetActive(true); }

	/// <summary>
	/// Shared between build steps: Store creates the line and Level2Parts later adds the sliding
	/// doors to it.
	/// </summary>
	static LineManager line;
	/// <summary>
	/// Missions stores the Special job here and Store later gives it the special visitor, so
	/// Missions must run before the customers are made.
	/// </summary>
	static Mission specialJob;
	/// <summary>
	/// Builds a store under a root named Level plus no; no 1 adds the hash and dab machines and the
	/// joint buddy, any other number gets Level2Parts, and only 2 turns on edibles and smoking from
	/// the weed inventory.
	/// </summary>
	static GameObject Store(int no)
	{
		Billing();
		GameObject root = Root("Level" + no);
		Items(root);
		GameObject gm = N("Game", root);
		Game game = gm.AddComponent<Game>();
		game.xp = 0; game.weed = 50; // the scene's starting values (a save overrides them)
		Brain br = gm.AddComponent<Brain>();
		br.baseSpawnFrequency = 8; br.baseWeedQuantity = 3; br.baseWeedPrice = 10; br.baseWaitTime = 0.5f;
		br.sellEdibles = no == 2; br.basePositiveSatisfaction = 10; br.baseNegativeSatisfaction = -5;
		br.bulkDiscountPercentage = 1; br.baseHashPrice = 3;
		gm.AddComponent<TouchManager>();
		gm.AddComponent<AutoSaveLoad>();
		gm.AddComponent<MachineManager>();
		C<Manager>(root, "Manager");
		// Runs before the customer setup below because it fills specialJob, whose person is set
		// from the first special.
		Missions(root);
		C<QualityManager>(root, "Quality").ambientLight = Color.gray;

		// camera, player and camera presets
		GameObject cam = O("MainCamera", root, 0, 0, 0, 12);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<JoystickOptions>();
		cam.AddComponent<CamNav>();
		GameObject player = O("Player", cam);
		player.tag = "Player";
		GameObject cpg = N("CameraPresets", root);
		CameraPresets cp = cpg.AddComponent<CameraPresets>();
		cp.registerCamera = At("RegisterCam", cpg, 0, 1, 6); cp.weedCamera = At("WeedCam", cpg, -4, -1, 6);
		cp.ovenCamera = At("OvenCam", cpg, 4, -1, 6); cp.pcCamera = At("PcCam", cpg, 6, -5, 6);
		cp.smokeCamera = At("SmokeCam", cpg, -6, -5, 5); cp.cookCamera = At("CookCam", cpg, 4, -5, 5);
		StartManager sm = C<StartManager>(root, "StartManager");
		sm.outdoorPosition = At("Outdoor", root, 0, 20, 20); sm.indoorPosition = At("Indoor", root, 0, 0, 12);

		// street, door, line and wait areas
		GameObject st = N("Stand", root);
		// The register line sits at z 3, between the door at z 6 and the pots.
		GameObject lm = Trigger("Line", st, 0, 3);
		line = lm.AddComponent<LineManager>();
		// as many wait areas as the line holds: WaitingArea looks until it finds a free one
		line.baseCapacity = 2; line.maxCapacity = 4;
		line.door = O("Door", st, 0, 6).AddComponent<DoorScript>();
		line.waitAreas = new WaitArea[4];
		// Four wait areas: indices 0 and 1 at z 4.5, 2 and 3 at z 3; even ones on the left at x
		// -2.5, odd ones on the right at x 2.5.
		for (int i = 0; i < 4; i++) line.waitAreas[i] = O("WaitArea" + i, st, i % 2 == 0 ? -2.5f : 2.5f, i < 2 ? 4.5f : 3).AddComponent<WaitArea>();
		// This guard object is reused further down as the Security Guard merch instead of a shelf
		// item.
		GameObject guard = O("Guard", st, 3, 1, 0.4f);
		guard.AddComponent<Animator>();
		SecurityGuard sg = guard.AddComponent<SecurityGuard>();
		// The enter trigger sits on the street at z 8 and is given the guard.
		Trigger("EnterTrigger", st, 0, 8).AddComponent<EnterTrigger>().security = sg;
		Trigger("ExitA", st, -8, 8).AddComponent<DestroyTrigger>();
		Trigger("ExitB", st, 8, 8).AddComponent<DestroyTrigger>();
		Trigger("ExitC", st, 0, 10).AddComponent<DestroyTrigger>(); // crooks leave where they came from
		SpawnManager sp = C<SpawnManager>(root, "Spawn");
		sp.baseCustomers = 2;
		// Customers spawn at the same two street points where ExitA and ExitB remove walkers.
		sp.spawnSpots = new[] { At("SpawnA", st, -8, 8), At("SpawnB", st, 8, 8) };
		sp.customers = new[] { Npc("Bob Green", 1, "M", 35), Npc("Mary Leaf", 2, "F", 28), Npc("Tom Budd", 3, "M", 60), Npc("Lucy Sky", 4, "F", 22) };
		sp.specials = new[] { Npc("Dizzy", 9, "M", 45, true) };
		specialJob.person = sp.specials[0].GetComponent<Personality>(); // the Special job: serve the special visitor
		C<DlcList>(root, "Dlc").items = new[] { Npc("Casey", 5, "M", 50) };
		ThievesAndRobbers tr = C<ThievesAndRobbers>(root, "Crooks");
		tr.thieves = new[] { Crook("Thief", true) }; tr.robbers = new[] { Crook("Robber", false) };
		// Crooks start at z 10, where ExitC removes walkers, and head for z 1 inside the store.
		tr.origin = At("CrookStart", st, 0, 10); tr.destination = At("CrookEnd", st, 0, 1);
		// With quietTime 60, ThievesAndRobbers waits 60 to 180 seconds between tries; thieves come
		// from XP level 3 and robbers from level 5.
		tr.startLevel = 3; tr.startLevel2 = 5; tr.quietTime = 60;
		GameObject hud = N("Hud3D", root);
		Hud3D h = hud.AddComponent<Hud3D>();
		h.camera = N("HudCam", hud); h.camera.AddComponent<Camera>();
		h.tazer = N("Tazer", hud); h.bottle = N("Bottle", hud); h.hidePos = N("HidePos", hud); h.showPos = N("ShowPos", hud);
		h.bottle.SetActive(false);

		// growing: pot spots and jars
		for (int i = 0; i < 5; i++) {
			// Five spots on the pot row at z -2, from x -6 to -2, each with its own Hud child.
			PlaceHolder ph = O("Spot" + (i + 1), st, i - 6, -2, 0.45f).AddComponent<PlaceHolder>();
			ph.hudSpot = O("Hud", ph.gameObject, 0, 0, 0, 1);
			if (i == 4) ph.gameObject.AddComponent<ShowOnLevel>().level = 2; // a fifth spot from level 2
		}
		O("StarterSign", st, -6, -3).AddComponent<HideOnLevel>().level = 2; // a beginner's sign until level 2
		JarController jc = C<JarController>(st, "Jars");
		jc.ammountPerJar = 100;
		jc.jars = new JarScript[4];
		for (int i = 0; i < 4; i++) {
			// Jars stand at x -8 to -5, each with a WeedInJar child.
			JarScript j = jc.jars[i] = O("Jar" + i, jc.gameObject, i - 8, 0).AddComponent<JarScript>();
			j.weedThing = N("WeedInJar", j.gameObject);
		}
		MoneyMaker mm = C<MoneyMaker>(st, "Register");
		mm.safeSpot = At("Safe", st, 2, 2); mm.money = Prefab(N("Money", null));
		O("Computer", st, 6, -6, 0.5f).AddComponent<StatsClick>();
		O("OpenSign", st, 7, 5, 0.5f).AddComponent<CloseStore>().basePrice = 10;
		O("WeedPoster", st, 2, -8, 0.5f).AddComponent<WeedPoster>();

		// pimps, rooms, merch on show
		PimpManager pm = C<PimpManager>(root, "Pimps");
		PimpableLights pl = O("Lights", st, 0, 0, 0, 4).AddComponent<PimpableLights>();
		pl.pimpName = "Lights"; pl.lights = new[] { pl.gameObject.AddComponent<Light>() }; pl.lightColors = new[] { Color.red, new Color(0, 0, 1) };
		PimpableTextures pt = O("Walls", st, 0, -8).AddComponent<PimpableTextures>();
		pt.pimpName = "Walls"; pt.renderers = new Renderer[] { pt.gameObject.AddComponent<MeshRenderer>() };
		// Neither part sets parentName, so Pimpable.Init makes each its own group.
		pm.pimpables = new Pimpable[] { pl, pt };
		ExpansionManager ex = C<ExpansionManager>(root, "Expansion");
		// Both rooms share one spot and start hidden.
		ex.room1 = O("Room1", st, 8, -8); ex.room2 = O("Room2", st, 8, -8);
		ex.room1.SetActive(false); ex.room2.SetActive(false);
		GameObject shelf = N("LiveMerch", st);
		string[] shown = { "Security Camera", "Safe", "Poster", "Security Guard" };
		// Two slots are left for the hash and dab machines: level 1 fills them and grows the array
		// to seven for the joint buddy, while Level2Parts keeps only the first four and appends
		// its own two.
		LiveMerch[] live = new LiveMerch[shown.Length + 2];
		for (int i = 0; i < shown.Length; i++) {
			// Shelf items stand at x 6, z 0 to 2; the Security Guard entry takes the guard built
			// above instead.
			GameObject g = shown[i] == "Security Guard" ? guard : O(shown[i], shelf, 6, i);
			live[i] = g.AddComponent<LiveMerch>(); live[i].merch = M(shown[i]);
		}
		Smoke(root, st).useWeedInventory = no == 2;
		UI(root, no, cp, player);

		if (no == 1) {
			// hash and dabs machines, joint buddy
			live[shown.Length] = Machine(st, "HashMachine", MachineManager.Type.Hash, 4, "Hash Extractor");
			live[shown.Length + 1] = Machine(st, "DabMachine", MachineManager.Type.Dabs, 5, "Dab Maker");
			GameObject jb = O("JointBuddy", st, 1.5f, 2, 0.4f);
			jb.AddComponent<Animator>(); jb.AddComponent<JointBuddy>();
			System.Array.Resize(ref live, live.Length + 1);
			live[live.Length - 1] = jb.AddComponent<LiveMerch>(); live[live.Length - 1].merch = M("Joint Buddy");
		} else live = Level2Parts(root, st, live);
		// MerchActivator gets the finished list, so every append above must come first.
		C<MerchActivator>(root, "MerchActivator").merchandise = live;
		Pools();
		return root;
	}

	/// <summary>
	/// Makes an object at (x, z) and switches its sphere collider to trigger mode, so walkers pass
	/// through and raise trigger events instead of colliding.
	/// </summary>
	static GameObject Trigger(string name, GameObject p, float x, float z)
	{
		// below the walkers, so a tap hits them and not the trigger
		GameObject go = O(name, p, x, z, 0.8f);
		SphereCollider c = go.GetComponent<SphereCollider>();
		c.isTrigger = true; c.center = new Vector3(0, -0.5f, 0);
		return go;
	}

	/// <summary>
	/// Builds a machine of the given type on the pot row at z -2, registers it as live merch under
	/// the merch name, and gives it ratio 5, base time 1, three interactive parts and its UI and
	/// stats anchors.
	/// </summary>
	static LiveMerch Machine(GameObject st, string name, MachineManager.Type type, float x, string merch)
	{
		GameObject go = O(name, st, x, -2, 0.45f);
		LiveMerch lm = go.AddComponent<LiveMerch>();
		lm.merch = M(merch);
		MachineScript m = go.AddComponent<MachineScript>();
		m.type = type; m.ratio = 5; m.baseTime = 1; m.statusUI = ui.weedStatus;
		m.uiAnchor = O("UiAnchor", go, 0, 0, 0, 1); m.statsAnchor = O("StatsAnchor", go, 0, 0, 0, 1.5f);
		m.interactive = new[] { N("Part1", go), N("Part2", go), N("Part3", go) };
		return lm;
	}

	/// <summary>
	/// Creates one Mission per Mission.Type value in enum order; each starts at level 1 with 10 XP
	/// and one required unit, and the switch changes only the listed types.
	/// </summary>
	static void Missions(GameObject root)
	{
		MissionControl mc = C<MissionControl>(root, "Missions");
		Mission.Type[] types = (Mission.Type[])System.Enum.GetValues(typeof(Mission.Type));
		mc.missions = new Mission[types.Length];
		for (int i = 0; i < types.Length; i++) {
			Mission m = mc.missions[i] = C<Mission>(mc.gameObject, "M_" + types[i]);
			m.type = types[i]; m.title = types[i] + " Job"; m.desc = "A task for the boss: " + types[i] + ".";
			m.level = 1; m.xpReward = 10; m.required = 1;
			switch (types[i]) {
			case Mission.Type.Harvest: m.required = 20; break;
			case Mission.Type.Profit: m.required = 50; break;
			case Mission.Type.Seed: m.seed = seed0; break;
			case Mission.Type.Supply: m.supply = pot0; break;
			case Mission.Type.Merch: m.merch = samples; m.level = 2; break;
			case Mission.Type.Satisfaction: m.percent = 40; m.required = 2; m.level = 2; break;
			// Kept so Store can attach the special visitor once the customers exist.
			case Mission.Type.Special: m.level = 3; specialJob = m; break;
			case Mission.Type.Bake: m.bake = recipe; break;
			case Mission.Type.BuyBake: m.bake = Bk(2); break;
			case Mission.Type.Pimp: m.pimp = inv.pimpI.pimps[0]; m.level = 2; break;
			}
		}
	}

	// Smoke table: touch spot, bongs on the shelf, weed box, grinder, nugs and lighter.
	static SmokeGame Smoke(GameObject root, GameObject st)
	{
		GameObject t = N("SmokeTable", st);
		SmokeGame sg = t.AddComponent<SmokeGame>();
		sg.smokeTouch = O("SmokeSpot", t, -6, -6, 0.6f);
		sg.smokeTouch.AddComponent<SmokeTouch>();
		sg.fxObject = N("StonedFX", t);
		sg.fxObject.SetActive(false);
		TrippyController tc = sg.trippyController = t.AddComponent<TrippyController>();
		SM_Effect fx = t.AddComponent<SM_Effect>();
		fx.fxNames = new[] { "Wavy", "Colors" };
		// All four modes get minHigh 5 and probability 0.5; the casts below expect field of view
		// at index 2 and time at index 3, so this order must stay.
		tc.modes = new StonedMode[] { t.AddComponent<SM_Basic>(), fx, t.AddComponent<SM_FieldOfView>(), t.AddComponent<SM_Time>() };
		foreach (StonedMode m in tc.modes) { m.minHigh = 5; m.probability = 0.5f; }
		((SM_FieldOfView)tc.modes[2]).cameraFOV = 90; ((SM_Time)tc.modes[3]).timeScale = 0.8f;
		sg.smokeOutter = C<ParticleSystem>(t, "SmokeOut"); sg.smokeExhale = C<ParticleSystem>(t, "Exhale");
		// The cast below expects the vapor bong at index 1.
		sg.bongs = new[] { Bong<Bong>(t, "GlassBong", -8), Bong<BongVapor>(t, "VaporBong", -7) };
		BongVapor v = (BongVapor)sg.bongs[1];
		v.bag = O("Bag", t, -7, -8); v.bagScaleable = N("BagSkin", v.bag); v.bagScaleable.transform.localScale = Vector3.one * 0.3f;
		// The bag moves through four spots: resting, ready, on the bong and at the mouth.
		v.bagPos = new[] { At("BagRest", t, -7, -8), At("BagReady", t, -6, -7.5f), At("BagOnBong", t, -6, -7, 1.3f), At("BagMouth", t, -6, -8, 1.5f) };
		GameObject wb = O("WeedBox", t, -6, -5, 0.3f);
		sg.weedBox = wb.AddComponent<WeedBox>(); sg.weedBox.step = 0; sg.weedBox.top = N("Lid", wb);
		GameObject gr = O("Grinder", t, -5, -6, 0.3f);
		Grinder g = sg.grinder = gr.AddComponent<Grinder>();
		g.top = O("GrinderTop", gr, 0, 0, 0, 0.2f); g.openPosition = O("GrinderOpen", t, -5, -6.3f); g.closedPosition = O("GrinderClosed", gr);
		g.groundWeed = N("Ground", gr);
		GameObject big = O("BigNug", t, -5, -5, 0.25f, 0.5f);
		WeedBig b = sg.weedBig = big.AddComponent<WeedBig>();
		b.spot1 = O("NugSpot", t, -5, -5, 0, 0.5f); b.spot2 = O("NugGrinder", t, -5.4f, -6, 0, 0.5f);
		GameObject sm = O("SmallNugs", t, -4, -5, 0.3f, 0.3f);
		WeedSmall ws = sg.weedSmall = sm.AddComponent<WeedSmall>();
		ws.light = N("NugLight", sm);
		ws.nugs = new[] { N("Nug1", sm), N("Nug2", sm) };
		foreach (GameObject n in ws.nugs) n.AddComponent<MeshRenderer>();
		GameObject li = O("Lighter", t, -4, -6, 0.3f, 0.4f);
		// Flame, nug light and ground weed all start hidden.
		sg.lighter = li.AddComponent<Lighter>(); sg.lighter.fire = N("Flame", li); sg.lighter.fire.SetActive(false); ws.light.SetActive(false); g.groundWeed.SetActive(false);
		return sg;
	}

	/// <summary>
	/// Builds a bong of type T on the shelf row at z -6: BongVapor gets the Vapor Bong merch and
	/// any other type Glass Bong; all share weed 1, smoke time 4, high 200 and the bong sound, and
	/// move from their own shelf spot to the shared ready, smoke and light spots near x -6.
	/// </summary>
	static T Bong<T>(GameObject t, string name, float x) where T : Bong
	{
		GameObject go = O(name, t, x, -6, 0.3f, 0.6f);
		T b = go.AddComponent<T>();
		b.merch = M(typeof(T) == typeof(BongVapor) ? "Vapor Bong" : "Glass Bong");
		b.weedNeeded = 1; b.smokeTime = 4; b.highStrength = 200; b.bongSound = "bong";
		b.windZone = N("Wind", go); b.windZone.SetActive(false);
		b.innerSmoke = C<ParticleSystem>(go, "InnerSmoke");
		b.shelfPosition = O(name + "Shelf", t, x, -6, 0, 0.6f); b.bongPosition = O(name + "Ready", t, -6, -6.5f, 0, 0.6f);
		b.smokePosition = O(name + "Smoke", t, -6, -7, 0, 1); b.weedPosition = N("Bowl", go); b.lighterPosition = O(name + "Light", t, -6, -6.8f, 0, 1);
		b.extraParticles = new ParticleSystem[0];
		return b;
	}
}
