// Scene builders: Level2, store 2 (bakery with ovens and fridges, vending machine, sliding doors, Baked Buddy).
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Builds store 2 through the shared Store, which calls Level2Parts for the parts below.
	/// </summary>
	public static void Level2() { Activate(Store(2)); }

	/// <summary>
	/// Adds store 2's parts and returns the merch list: the first live.Length - 2 entries, which
	/// drops the two empty machine slots, then Baked Buddy and Vending Machine.
	/// </summary>
	static LiveMerch[] Level2Parts(GameObject root, GameObject st, LiveMerch[] live)
	{
		// sliding doors replace the old door
		SlidingDoors sd = O("SlidingDoors", st, 0, 6).AddComponent<SlidingDoors>();
		// line comes from the Store build in progress; the old door becomes the sliding doors' old
		// wall, and each door leaf starts at its own preset y.
		line.door2 = sd; sd.oldWall = line.door.gameObject; sd.lDoor = O("LeftDoor", sd.gameObject, 0, sd.lDoorPos.y); sd.rDoor = O("RightDoor", sd.gameObject, 0, sd.rDoorPos.y);
		// fridges and plates
		FridgeController fc = C<FridgeController>(st, "Fridges");
		fc.fridges = new[] { O("Fridge1", fc.gameObject, 8, 0), O("Fridge2", fc.gameObject, 8, 1) };
		EdibleDisplay ed = C<EdibleDisplay>(st, "Plates");
		EdiblePlate plate = O("Plate", ed.gameObject, 7, 2).AddComponent<EdiblePlate>();
		plate.edibleItem = recipe;
		ed.plates = new[] { plate };
		// the recipe's edible, the oven prefab, the ingredients and the bake area
		GameObject edible = Prefab(N("SpaceCakeTray", null));
		edible.AddComponent<MeshRenderer>(); N("Dough", edible).AddComponent<MeshRenderer>();
		edible.AddComponent<EdibleScript>();
		// The space cake tray becomes the recipe's bake item; the oven prefab below is set on
		// Bk(2) the same way.
		recipe.bakeItem = edible;
		GameObject oven = Prefab(N("Oven", null));
		OvenScript os = oven.AddComponent<OvenScript>();
		os.ovenDoor = N("OvenDoor", oven); os.light = N("OvenLight", oven); os.grill = N("Grill", oven).AddComponent<MeshRenderer>();
		os.hudSpot = N("OvenHud", oven); os.hudSpot.transform.localPosition = Vector3.up;
		oven.AddComponent<SphereCollider>().radius = 0.45f;
		Bk(2).bakeItem = oven;
		for (int i = 0; i < 2; i++) {
			// Two oven spots at x 4 and 5, z -4, each with its own Hud child.
			OvenHolder oh = O("OvenSpot" + (i + 1), st, 4 + i, -4, 0.45f).AddComponent<OvenHolder>();
			oh.hudSpot = O("Hud", oh.gameObject, 0, 0, 0, 1);
		}
		GameObject bg = N("BakeArea", st);
		BakeGame game = bg.AddComponent<BakeGame>();
		game.bakeTouch = O("BakeTable", bg, 4, -6, 0.6f);
		game.bakeTouch.AddComponent<BakeTouch>();
		game.trayPosition = At("Tray", bg, 4, -6, 0.3f);
		game.doughTexture = new Texture2D(2, 2);
		string[] ing = { "Flour", "Eggs", "Butter" };
		game.ingredients = new Ingredient[3];
		recipe.ingredients = new GameObject[3];
		GameObject fx = Prefab(N("IngredientFX", null));
		for (int i = 0; i < 3; i++) {
			Ingredient g = game.ingredients[i] = O(ing[i], bg, 3 + i, -7, 0.3f, 0.5f).AddComponent<Ingredient>();
			g.particleObject = fx; g.soundFX = "pop";
			// Ingredients stand at x 3 to 5, z -7, share one particle prefab, and the recipe lists
			// them in the same order.
			recipe.ingredients[i] = g.gameObject;
		}
		GameObject bowl = O("WeedBowl", bg, 5.5f, -6, 0.3f, 0.4f);
		game.weedBowl = bowl.AddComponent<WeedBowl>();
		game.weedBowl.weedPile = N("Pile", bowl); game.weedBowl.particleObject = fx;
		// baked buddy and the vending machine
		GameObject bb = O("BakedBuddy", st, 1.5f, 2, 0.4f);
		bb.AddComponent<Animator>(); bb.GetComponent<SphereCollider>().isTrigger = true;
		bb.AddComponent<BakedBuddy>().destination = At("BuddyCounter", st, 1, 2.5f);
		GameObject vm = O("VendingMachine", st, -4, 7, 0.6f);
		vm.GetComponent<SphereCollider>().isTrigger = true;
		VendingMachine v = vm.AddComponent<VendingMachine>();
		// Capacity 100 matches the stock an unsaved machine reads, so a new game starts full.
		v.capacity = 100; v.target = At("VendingFront", st, -4, 7.5f); v.uiAnchor = At("VendingHud", vm, 0, 0, 2);
		v.quantityText = T(ui.liveUI, "VendingStock");
		LiveMerch[] more = { bb.AddComponent<LiveMerch>(), vm.AddComponent<LiveMerch>() };
		more[0].merch = M("Baked Buddy"); more[1].merch = M("Vending Machine");
		// Example: a six-entry list keeps four and adds two, giving six.
		LiveMerch[] all = new LiveMerch[live.Length - 2 + more.Length];
		System.Array.Copy(live, all, live.Length - 2);
		more.CopyTo(all, live.Length - 2);
		return all;
	}
}
