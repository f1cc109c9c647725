// Scene builders: helpers, the placeholder data and the managers and 3D stand both stores share.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using PathologicalGames;

// A button's persistent onClick entry as a scene keeps it: target and method (and argument);
// a clone's target is remapped to the clone, so list rows call their own component.
public class Wire : MonoBehaviour
{
	public Component target;
	public string method;
	public string arg;
	/// <summary>
	/// A fresh onClick with Fire as its only listener replaces whatever the button had.
	/// </summary>
	void Awake()
	{
		Button b = GetComponent<Button>();
		b.onClick = new Button.ButtonClickedEvent();
		b.onClick.AddListener(Fire);
	}
	/// <summary>
	/// Finds the method by name on the target's runtime type, public or not. An arg that parses as
	/// int is passed as an int, otherwise as the string: arg "3" calls PCPage(3).
	/// </summary>
	void Fire()
	{
		int n;
		MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (arg == null) m.Invoke(target, null);
		else m.Invoke(target, new object[] { int.TryParse(arg, out n) ? (object)n : arg });
	}
}

public static partial class Scenes
{
	/// <summary>
	/// Each scene name gets a number and a builder; Program loads scenes by name.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene("Loading", 1, Loading);
		Host.RegisterScene("Level1", 2, Level1);
		Host.RegisterScene("Level2", 3, Level2);
		Host.RegisterScene("Promo1", 4, Promo1);
	}

	// ---- helpers ----
	static GameObject N(string name, GameObject p, params Type[] t)
	{
		GameObject go = new GameObject(name, t);
		if (p) go.transform.SetParent(p.transform, false);
		return go;
	}
	/// <summary>
	/// A new child named name that holds one new component T.
	/// </summary>
	static T C<T>(GameObject p, string name) where T : Component { return N(name, p).AddComponent<T>(); }
	// 3D object at (x, y, z) under p; r > 0 adds a sphere collider that taps and triggers use.
	static GameObject O(string name, GameObject p, float x = 0, float z = 0, float r = 0, float y = 0)
	{
		GameObject go = N(name, p);
		go.transform.localPosition = new Vector3(x, y, z);
		if (r > 0) go.AddComponent<SphereCollider>().radius = r;
		return go;
	}
	/// <summary>
	/// Position only, so no collider is added.
	/// </summary>
	static Transform At(string name, GameObject p, float x, float z, float y = 0) { return O(name, p, x, z, 0, y).transform; }
	/// <summary>
	/// UI objects get a RectTransform when created, which Visible's Animator check relies on.
	/// </summary>
	static GameObject U(string name, GameObject p) { return N(name, p, typeof(RectTransform)); }
	static Text T(GameObject p, string name, string text = "") { Text t = U(name, p).AddComponent<Text>(); t.text = text; return t; }
	static Image I(GameObject p, string name) { return U(name, p).AddComponent<Image>(); }
	/// <summary>
	/// With label "" no Label child is made, so the button has no text and the commands can only
	/// find it by object name. arg is kept as its ToString, and Wire.Fire turns a numeric one back
	/// into an int.
	/// </summary>
	static Button B(GameObject p, string label, Component target, string method, object arg = null)
	{
		GameObject go = U(label, p);
		go.AddComponent<Image>();
		Button b = go.AddComponent<Button>();
		if (label != "") T(go, "Label", label);
		Wire w = go.AddComponent<Wire>();
		w.target = target; w.method = method; w.arg = arg == null ? null : arg.ToString();
		return b;
	}
	// A button whose handler is a component T on the button itself.
	static TC BC<TC>(GameObject p, string label, string method = "OnClick") where TC : Component
	{
		GameObject go = U(label, p);
		TC c = go.AddComponent<TC>();
		go.AddComponent<Image>();
		go.AddComponent<Button>();
		if (label != "") T(go, "Label", label);
		Wire w = go.AddComponent<Wire>();
		w.target = c; w.method = method;
		return c;
	}
	/// <summary>
	/// Every tween built here lasts 0.3 seconds. The type defaults to Alpha, so end is a target
	/// alpha: 1 for a fade in and 0 for a fade out.
	/// </summary>
	static UITween Tw(GameObject go, float end, string done = null, bool off = false, UITween.TT type = UITween.TT.Alpha)
	{
		UITween t = go.AddComponent<UITween>();
		t.tweenType = type; t.endValue = end; t.duration = 0.3f; t.onComplete = done; t.disableOnComplete = off;
		return t;
	}
	/// <summary>
	/// Returns the object it was given, so prefab creation can sit inside other calls.
	/// </summary>
	static GameObject Prefab(GameObject go) { Host.MakePrefab(go); return go; }
	/// <summary>
	/// Roots start inactive, so everything built under them stays inactive in the hierarchy until
	/// the root is switched on.
	/// </summary>
	static GameObject Root(string name) { GameObject r = new GameObject(name); r.SetActive(false); return r; }
	// Sets a field by name (for fields a class keeps private).
	public static void Set(object o, string field, object v)
	{
		FieldInfo f = o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		if (f == null) Console.WriteLine("start: no field " + o.GetType().Name + "." + field);
		else f.SetValue(o, v);
	}
	static void Pools()
	{
		// Pool "Main" holds eight effect prefabs. Seed gets a SeedAnimation with a SeedModel
		// child, and WaterFX and Seed get a DestroyFX with pool on and a time of 2.
		SpawnPool main = PoolManager.Pools.Create("Main");
		foreach (string n in new[] { "Glitter", "MitesFX", "MoldFX", "WaterFX", "FireFX", "SmokeFX", "CleanFX", "Seed" }) {
			GameObject fx = Prefab(N(n, null));
			if (n == "Seed") fx.AddComponent<SeedAnimation>().seed = N("SeedModel", fx);
			if (n == "WaterFX" || n == "Seed") { DestroyFX d = fx.AddComponent<DestroyFX>(); d.pool = true; d.destroyTime = 2; }
			main.Add(fx.transform);
		}
		PoolManager.Pools.Create("Ingredients").Add(Prefab(N("IngredientFX", null)).transform);
	}
	/// <summary>
	/// A 2 by 2 texture centred on its middle; the name is what screen and look print.
	/// </summary>
	static Sprite Spr(string name) { return Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.one * 0.5f, name); }

	// ---- placeholder data, shared by both stores ----
	static Inventory inv;
	/// <summary>
	/// These fields are filled by Items and read by the UI builders, for example the daily rewards,
	/// so Items must run first.
	/// </summary>
	static Seed seed0; static Supply pot0; static Bake recipe; static Merch samples;
	static GameObject Items(GameObject root)
	{
		GameObject g = N("Inventory", root);
		inv = g.AddComponent<Inventory>();
		// plant parts: the stem's first child carries the bud
		GameObject stem = Prefab(N("Stem", null)); N("Top", stem);
		GameObject bud = Prefab(N("Bud", null)); bud.AddComponent<BudScript>(); bud.AddComponent<MeshRenderer>();
		GameObject leaf = Prefab(N("Leaf", null)); leaf.AddComponent<LeafScript>(); leaf.AddComponent<MeshRenderer>();
		inv.seedI = C<SeedList>(g, "Seeds");
		inv.seedI.weedPrefab = Prefab(N("Weed", null, typeof(WeedScript)));
		string[] sn = { "Green Crack", "Purple Haze", "White Widow" };
		inv.seedI.seeds = new Seed[3];
		// Example: i = 2 gives price 150, yield 40, time 3, level 5 and sale price 12.
		for (int i = 0; i < 3; i++) {
			Seed s = inv.seedI.seeds[i] = C<Seed>(inv.seedI.gameObject, sn[i]);
			s.id = i; s.wName = sn[i]; s.wDesc = "A fine strain."; s.wImg = Spr(sn[i]);
			s.wPrice = 50 + 50 * i; s.wYield = 20 + 10 * i; s.wTime = 1 + i; s.wLevel = 1 + 2 * i; s.wSalePrice = 10 + i;
			// All strains share one stem, bud and leaf prefab, and xbud is the same bud.
			s.stem = stem; s.bud = bud; s.leaf = leaf; s.xbud = bud; s.leafCount = 4;
		}
		seed0 = inv.seedI.seeds[0];
		inv.supplyI = C<SupplyList>(g, "Supplies");
		// Rows are unpacked by position with casts. The float columns must be float literals such
		// as 0f, because casting a boxed int to float throws InvalidCastException.
		object[][] sd = {
			// id, name, pot, price, level, yield, time, water, capacity, type
			new object[] { 0, "Clay Pot", true, 20, 1, 0f, 0f, 0f, 0f, Supply.Type.Weed },
			new object[] { 1, "Big Pot", true, 60, 2, 0f, 0f, 0f, 0f, Supply.Type.Weed },
			new object[] { 2, "Fertilizer", false, 15, 1, 0f, 0.5f, 0f, 0f, Supply.Type.Weed },
			new object[] { 3, "Water Supply", false, 15, 1, 0f, 0f, 2f, 0f, Supply.Type.Weed },
			new object[] { 10, "Mite Spray", false, 10, 1, 0f, 0f, 0f, 0f, Supply.Type.Weed },
			new object[] { 11, "Weed Jar", false, 30, 1, 0f, 0f, 0f, 100f, Supply.Type.Weed },
			new object[] { 20, "Hash Booster", false, 25, 1, 0f, 1f, 0f, 0f, Supply.Type.Hash },
			new object[] { 21, "Dab Booster", false, 25, 1, 0f, 1f, 0f, 0f, Supply.Type.Dabs } };
		inv.supplyI.supplies = new Supply[sd.Length];
		for (int i = 0; i < sd.Length; i++) {
			object[] d = sd[i];
			Supply s = inv.supplyI.supplies[i] = C<Supply>(inv.supplyI.gameObject, (string)d[1]);
			s.id = (int)d[0]; s.sName = (string)d[1]; s.sDesc = "Good stuff."; s.sImg = Spr(s.sName); s.sPot = (bool)d[2];
			s.sPrice = (int)d[3]; s.sLevel = (int)d[4]; s.improveYield = (float)d[5]; s.improveTime = (float)d[6];
			s.improveWater = (float)d[7]; s.improveCapacity = (float)d[8]; s.type = (Supply.Type)d[9];
			GameObject item = Prefab(N(s.sName + "Item", null));
			// Pots get a PotScript with harvestIncrease 1 + id, which is 1 for Clay Pot and 2 for
			// Big Pot. Every other supply's item carries a plain Supply.
			if (s.sPot) item.AddComponent<PotScript>().harvestIncrease = 1 + s.id;
			else item.AddComponent<Supply>();
			s.supplyItem = item;
		}
		pot0 = inv.supplyI.supplies[0];
		// Only the Weed Jar (id 11) uses progressive pricing, with an increase of 0.5.
		Sup(11).progressivePricing = true; Sup(11).priceIncrease = 0.5f;
		inv.merchI = C<MerchList>(g, "Merch");
		string[] mn = { "Free Samples", "Security Camera", "Stun Gun", "Safe", "Shop Upgrade", "Joint Buddy", "Baked Buddy",
			"Vending Machine", "Dab Maker", "Hash Extractor", "Security Guard", "Glass Bong", "Vapor Bong", "Poster" };
		inv.merchI.merchs = new Merch[mn.Length];
		for (int i = 0; i < mn.Length; i++) {
			Merch m = inv.merchI.merchs[i] = C<Merch>(inv.merchI.gameObject, mn[i]);
			// Prices run 100 + 50 * i, from 100 for Free Samples to 750 for Poster at i = 13.
			m.mName = mn[i]; m.mDesc = "Makes the shop better."; m.mImg = Spr(mn[i]); m.mPrice = 100 + 50 * i; m.mLevel = 1;
			m.improveSatisfaction = 1; m.improvePopularity = 2; m.improveWaitTime = 1;
			m.consumable = mn[i] == "Poster" || mn[i] == "Free Samples";
		}
		samples = inv.merchI.merchs[0];
		inv.bakeI = C<BakeList>(g, "Bakes");
		// Unlike the supply rows, every number column here is an int and is unboxed with (int), so
		// these must stay int literals.
		object[][] bd = {
			// id, name, type, price, weed, profit, time, capacity, pieces
			new object[] { 1, "Fridge", Bake.Type.Other, 100, 0, 0, 0, 10, 0 },
			new object[] { 2, "Basic Oven", Bake.Type.Oven, 150, 0, 0, 4, 0, 0 },
			new object[] { 3, "Space Cake", Bake.Type.Repice, 40, 5, 20, 2, 0, 6 },
			new object[] { 4, "Oven Boost", Bake.Type.Boost, 20, 0, 0, 1, 0, 0 },
			new object[] { 5, "Oven Cleaner", Bake.Type.Maintanance, 20, 0, 0, 0, 0, 0 } };
		inv.bakeI.bakes = new Bake[bd.Length];
		for (int i = 0; i < bd.Length; i++) {
			object[] d = bd[i];
			Bake b = inv.bakeI.bakes[i] = C<Bake>(inv.bakeI.gameObject, (string)d[1]);
			b.id = (int)d[0]; b.bName = (string)d[1]; b.bDesc = "For the bakery."; b.bImg = Spr(b.bName); b.bType = (Bake.Type)d[2];
			b.bPrice = (int)d[3]; b.bWeedRequired = (int)d[4]; b.bProfit = (int)d[5]; b.bTime = (int)d[6]; b.improveCapacity = (int)d[7];
			b.pieces = (int)d[8]; b.bLevel = 1;
		}
		// Index 2 is Space Cake (id 3), the recipe given by daily reward day 4.
		recipe = inv.bakeI.bakes[2];
		inv.pimpI = C<PimpList>(g, "Pimps");
		string[,] pd = { { "Neon Lights", "Lights", "1" }, { "Blue Neon", "Lights", "2" }, { "Wallpaper", "Walls", "1" } };
		inv.pimpI.pimps = new Pimp[3];
		for (int i = 0; i < 3; i++) {
			Pimp p = inv.pimpI.pimps[i] = C<Pimp>(inv.pimpI.gameObject, pd[i, 0]);
			// The level comes from the string column, and prices are 100, 200 and 300.
			p.wName = pd[i, 0]; p.pimpName = pd[i, 1]; p.pimpLevel = int.Parse(pd[i, 2]); p.wDesc = "Pimp your shop."; p.wImg = Spr(p.wName);
			p.wPrice = 100 * (i + 1); p.wLevel = 1;
		}
		return g;
	}
	/// <summary>
	/// Array.Find returns null when nothing matches.
	/// </summary>
	static Merch M(string name) { return Array.Find(inv.merchI.merchs, m => m.mName == name); }
	static Supply Sup(int id) { return Array.Find(inv.supplyI.supplies, s => s.id == id); }
	static Bake Bk(int id) { return Array.Find(inv.bakeI.bakes, b => b.id == id); }

	// Purchases for real money, kept across scenes with the billing manager.
	static void Billing()
	{
		// Returns early if a BillingManager already exists, so reloading a store does not add a
		// second one.
		if (UnityEngine.Object.FindObjectOfType<BillingManager>()) return;
		GameObject g = new GameObject("BillingManager");
		// Built inactive, so the component's Awake and OnEnable wait until the purchases are
		// filled in and the object is activated.
		g.SetActive(false);
		BillingManager bm = g.AddComponent<BillingManager>();
		Purchase[] ps = new Purchase[3];
		for (int i = 0; i < 3; i++) {
			ps[i] = new Purchase();
			// Example: i = 1 gives productID "cash2" and reward 5000 * 2 * 2 = 20000. The store
			// IDs share GameSpecific.billingPrefix.
			ps[i].productID = "cash" + (i + 1); ps[i].googleID = ps[i].appleID = GameSpecific.billingPrefix + ".cash" + (i + 1);
			ps[i].reward = 5000 * (i + 1) * (i + 1);
		}
		bm.purchases.AddRange(ps);
		g.SetActive(true);
	}

	// Customers (with a "Head" for the customer camera), specials, a thief and a robber.
	static GameObject Npc(string name, int id, string sex, int age, bool special = false)
	{
		GameObject go = Prefab(N(name, null));
		// Specials are tagged SNPC and others NPC; the Head child sits 1.7 up.
		go.tag = special ? "SNPC" : "NPC";
		go.AddComponent<Animator>();
		Personality p = go.AddComponent<Personality>();
		p.id = id; p.customersName = name; p.customersHandle = ""; p.customersSex = sex; p.customersAge = age;
		p.customersCondition = "Stress"; p.special = special; p.specialSound = special ? "special" : "";
		N("Head", go).transform.localPosition = new Vector3(0, 1.7f, 0);
		return go;
	}
	static GameObject Crook(string name, bool sneak)
	{
		GameObject go = Prefab(N(name, null));
		go.tag = "CNPC";
		go.AddComponent<Animator>();
		go.AddComponent<SphereCollider>();
		go.AddComponent<NavMeshAgent>();
		CAI c = go.AddComponent<CAI>();
		// Thief and robber differ only in sneak; both get the same cash, weed and steal values.
		c.sneak = sneak; c.minCash = 1000; c.minWeed = 50; c.stealWeed = 2;
		return go;
	}
}
