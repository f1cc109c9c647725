// Scene builders: the UI both stores share (UIManager and every panel it names, the PC and its pages).
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Set at the start of UI and read by PcPages for the page buttons, so PcPages must run after
	/// it is assigned.
	/// </summary>
	static UIManager ui;
	static Text[] Texts(GameObject p, params string[] names)
	{
		// One Text per name, in the given order, so callers pick them by index.
		Text[] t = new Text[names.Length];
		for (int i = 0; i < names.Length; i++) t[i] = T(p, names[i]);
		return t;
	}
	// Panel with a fade in and a fade out (faded panels start hidden at alpha 0).
	static GameObject Panel(string name, GameObject p, out UITween fi, out UITween fo, string done = null, bool off = false)
	{
		// Both tweens act on the same object, toward alpha 1 and alpha 0. done and off go only to
		// the fade out.
		GameObject go = U(name, p);
		go.AddComponent<CanvasGroup>().alpha = 0;
		fi = Tw(go, 1); fo = Tw(go, 0, done, off);
		return go;
	}
	static GameObject Row<TItem>(string name, string method = "OnClick") where TItem : Component
	{
		// Row prefabs are made outside any scene root and tagged Item; their Wire calls TItem's
		// method on the row.
		GameObject go = Prefab(U(name, null));
		go.tag = "Item";
		TItem c = go.AddComponent<TItem>();
		go.AddComponent<Image>();
		go.AddComponent<Button>();
		Wire w = go.AddComponent<Wire>(); w.target = c; w.method = method;
		return go;
	}
	static void Scroll(GameObject go) { go.AddComponent<ScrollRect>(); go.AddComponent<ScrollHack>(); }
	static void RowTexts(Component c, GameObject go, params string[] fields)
	{
		// Each name is both the child object's name and the field it is stored into through Set,
		// so a name that matches no field prints a "no field" line.
		foreach (string f in fields) Set(c, f, T(go, f));
	}

	// no: store number; pages: the PC pages in order; bakery: store 2's bake UI.
	static void UI(GameObject root, int no, CameraPresets cp, GameObject player)
	{
		// The canvas gets the UIManager, and every panel below is stored in a UIManager field or
		// in a component it names. Stores 1 and 2 differ in the fourth nav button, the edibles
		// text, the customer panel and the PC pages.
		GameObject cv = N("UI", root);
		cv.AddComponent<Canvas>();
		ui = cv.AddComponent<UIManager>();
		ui.easyTouch = C<EasyTouch>(root, "EasyTouch");
		UITween fi, fo;

		// side nav
		GameObject sn = U("SideNav", cv);
		sn.AddComponent<Animator>();
		SideNav nav = ui.sideNav = sn.AddComponent<SideNav>();
		nav.cashText = T(sn, "Cash"); nav.weedText = T(sn, "Weed"); nav.xpLevel = T(sn, "Level"); nav.xpText = T(sn, "XP");
		nav.cup = I(sn, "Cup");
		// A Move tween on the cash text, with end 0.
		ui.showCashText = Tw(nav.cashText.gameObject, 0, null, false, UITween.TT.Move);
		if (no == 2) nav.edibleText = T(sn, "Edibles");
		GameObject hb = U("HashBox", sn);
		nav.hashText = T(hb, "Hash"); nav.dabText = T(hb, "Dabs");
		hb.SetActive(false);
		nav.navPanel = U("NavPanel", sn);
		// The fourth entry is "hash" with the oven camera in store 1 and "bake" with the cook
		// camera in store 2; "pc" has no camera location.
		string[] ids = { "pc", "weed", "register", no == 1 ? "hash" : "bake" };
		Transform[] locations = { null, cp.weedCamera, cp.registerCamera, no == 1 ? cp.ovenCamera : cp.cookCamera };
		// Five slots: four NavButtons labelled by their upper-cased ids ("PC", "WEED", ...) and
		// the SMOKE DoubleNavButton in slot 4.
		nav.buttons = new NavButton[5];
		for (int i = 0; i < 4; i++) {
			NavButton b = nav.buttons[i] = BC<NavButton>(nav.navPanel, ids[i].ToUpper());
			b.id = ids[i]; b.goToLocation = locations[i]; b.badge = T(b.gameObject, "Badge");
		}
		// Store 1 keeps the HASH button but switches it off, so the array has no empty slot.
		if (no == 1) nav.buttons[3].gameObject.SetActive(false);
		DoubleNavButton smoke = BC<DoubleNavButton>(nav.navPanel, "SMOKE", "DoubleClick");
		smoke.id = "smoke"; smoke.goToLocation = cp.smokeCamera; smoke.goToLocation2 = cp.pcCamera;
		nav.buttons[4] = smoke;
		nav.exitButton = BC<SmokeButton>(sn, "Exit").gameObject;
		GameObject set = Panel("Settings", cv, out fi, out fo);
		// SETTINGS and Close call the panel's fade in and fade out tweens' Play directly.
		B(nav.navPanel, "SETTINGS", fi, "Play"); B(set, "Close", fo, "Play");
		Settings(set);

		// PC
		GameObject pc = U("PC", cv);
		ui.pcNav = pc.AddComponent<PcNav>();
		ui.powerButton = BC<PowerButton>(cv, "Power");
		ui.powerButton.gameObject.SetActive(false);
		PcPages(pc, no);
		pc.SetActive(false);

		// live 3D status, menus, inventory
		ui.liveUI = U("LiveUI", cv);
		// WeedStatus and BakeStatus are prefabs outside the canvas; their fade outs finish by
		// naming "OnFaded".
		GameObject ws = Prefab(U("WeedStatus", null));
		WeedStatus w = ws.AddComponent<WeedStatus>();
		ws.AddComponent<CanvasGroup>().alpha = 0;
		w.fadeIn = Tw(ws, 1); w.fadeOut = Tw(ws, 0, "OnFaded");
		w.water = I(ws, "Water"); w.health = I(ws, "Health"); w.healthMain = I(ws, "HealthIcon"); w.time = T(ws, "Time");
		w.moldSprite = Spr("mold"); w.miteSprite = Spr("mites"); w.healthSprite = Spr("health");
		ui.weedStatus = ws;
		GameObject bs = Prefab(U("BakeStatus", null));
		BakeStatus bst = bs.AddComponent<BakeStatus>();
		bs.AddComponent<CanvasGroup>().alpha = 0;
		bst.fadeIn = Tw(bs, 1); bst.fadeOut = Tw(bs, 0, "OnFaded");
		bst.progress = I(bs, "Progress"); bst.ovenHealth = I(bs, "OvenHealth"); bst.time = T(bs, "Time");
		bst.healthMain = I(bs, "HealthIcon"); bst.progressMain = I(bs, "ProgressIcon"); bst.follow = bs.AddComponent<Follow3D>();
		ui.bakeStatus = bs;

		// The menu panels' fade outs finish by naming "Deactivate".
		GameObject pm = Panel("PlantMenu", cv, out fi, out fo, "Deactivate");
		PlantMenu plant = ui.plantMenu = pm.AddComponent<PlantMenu>();
		plant.fadeIn = fi; plant.fadeOut = fo; plant.follow = pm.AddComponent<Follow3D>();
		plant.potPanel = U("PotPanel", pm);
		B(plant.potPanel, "Plant", plant, "Plant");
		BC<RemovePotButton>(plant.potPanel, "Remove Pot");
		plant.weedPanel = U("WeedPanel", pm);
		BC<WaterButton>(plant.weedPanel, "Water");
		BC<AddonButton>(plant.weedPanel, "Supplies");
		BC<HarvestButton>(plant.weedPanel, "Harvest");

		GameObject hm = Panel("HashMenu", cv, out fi, out fo, "Deactivate");
		HashMenu hash = ui.hashMenu = hm.AddComponent<HashMenu>();
		hash.fadeIn = fi; hash.fadeOut = fo; hash.follow = hm.AddComponent<Attach>();
		// The array keeps the order Add Weed, Boost, Finish, Cancel.
		hash.buttons = new GameObject[] { B(hm, "Add Weed", hash, "ShowWeedInventory").gameObject, B(hm, "Boost", hash, "ShowSupplyInventory").gameObject,
			B(hm, "Finish", hash, "FinishWorking").gameObject, B(hm, "Cancel", hash, "CancelWorking").gameObject };

		GameObject bm = Panel("BakeMenu", cv, out fi, out fo, "Deactivate");
		BakeMenu bake = ui.bakeMenu = bm.AddComponent<BakeMenu>();
		bake.fadeIn = fi; bake.fadeOut = fo; bake.follow = bm.AddComponent<Follow3D>();
		bake.ovenPanel = U("OvenPanel", bm);
		BC<CleanOvenButton>(bake.ovenPanel, "Clean");
		BC<RemoveOvenButton>(bake.ovenPanel, "Remove Oven");
		bake.bakePanel = U("BakePanel", bm);
		BC<BakeBoostButton>(bake.bakePanel, "Oven Boost");
		bake.takeOutButton = BC<DiscardButton>(bake.bakePanel, "Take Out").gameObject;
		bake.discardButton = BC<DiscardButton>(bake.bakePanel, "Discard").gameObject;

		GameObject im = Panel("Inventory", cv, out fi, out fo);
		InventoryUI iu = ui.inventoryUI = im.AddComponent<InventoryUI>();
		iu.fadeIn = fi; iu.fadeOut = fo; iu.content = U("Content", im).transform;
		Scroll(iu.content.gameObject);
		// Each row's root Image doubles as its button field. The hash row fills weed and hash
		// texts instead of title and quantity.
		GameObject r = iu.seedItem = Row<SeedItem>("SeedItem"); RowTexts(r.GetComponent<SeedItem>(), r, "title", "quantity"); r.GetComponent<SeedItem>().button = r.GetComponent<Image>();
		r = iu.supplyItem = Row<SupplyItem>("SupplyItem"); RowTexts(r.GetComponent<SupplyItem>(), r, "title", "quantity"); r.GetComponent<SupplyItem>().button = r.GetComponent<Image>();
		r = iu.bakeItem = Row<BakeItem>("BakeItem"); RowTexts(r.GetComponent<BakeItem>(), r, "title", "quantity"); r.GetComponent<BakeItem>().button = r.GetComponent<Image>();
		r = iu.weedItem = Row<WeedItem>("WeedItem"); RowTexts(r.GetComponent<WeedItem>(), r, "title", "quantity"); r.GetComponent<WeedItem>().button = r.GetComponent<Image>();
		r = iu.hashItem = Row<HashItem>("HashItem"); RowTexts(r.GetComponent<HashItem>(), r, "weed", "hash"); r.GetComponent<HashItem>().button = r.GetComponent<Image>();
		// The shop row has no text fields, only a Label reading "Shop".
		r = iu.shopButton = Row<ShopButton>("Shop");
		T(r, "Label", "Shop");

		GameObject blk = U("Block", cv);
		blk.AddComponent<TouchBlockEvents>();
		blk.AddComponent<Image>(); blk.AddComponent<Button>();
		// The block is a button routed to TouchBlockEvents.OnClick. It starts inactive along with
		// the level-up panel.
		Wire bw = blk.AddComponent<Wire>(); bw.target = blk.GetComponent<TouchBlockEvents>(); bw.method = "OnClick";
		ui.block = blk;

		GameObject lu = U("LevelUp", cv);
		LevelUpUI lv = ui.levelUp = lu.AddComponent<LevelUpUI>();
		lv.panel = U("LevelPanel", lu);
		T(lv.panel, "Title", "LEVEL UP!");
		lv.levelText = T(lv.panel, "NewLevel");
		lv.panel.SetActive(false);
		blk.SetActive(false);

		// customer (store 1: CustomerUI, store 2: CustomerUI2)
		GameObject cu = Panel("Customer", cv, out fi, out fo);
		// CustomerUI2 is stored in the CustomerUI field, which the assignment shows it can be, and
		// is cast back below for the store 2 parts.
		CustomerUI c = ui.customerUI = no == 1 ? cu.AddComponent<CustomerUI>() : cu.AddComponent<CustomerUI2>();
		c.fadeIn = fi; c.fadeOut = fo;
		// The camera home sits 2 up with the camera off at first, offset (0, 0, 1) and turned 180
		// degrees about y.
		GameObject camHome = O("NPCCamHome", root, 0, 0, 0, 2);
		GameObject nc = N("NPCCam", camHome);
		nc.AddComponent<Camera>().enabled = false;
		c.cam = nc.AddComponent<NPCCam>();
		c.cam.go = camHome.transform; c.cam.position = new Vector3(0, 0, 1); c.cam.rotation = new Vector3(0, 180, 0);
		Text[] ct = Texts(cu, "Name", "Age", "Sex", "Condition", "Satisfaction", "Loyalty", "Dialogue", "Amount");
		c.customersName = ct[0]; c.customersAge = ct[1]; c.customersSex = ct[2]; c.customersCondition = ct[3];
		c.customersSatisfaction = ct[4]; c.customersLoyalty = ct[5]; c.dialogue = ct[6]; c.amount = ct[7];
		// Only store 1 gets a Sell button; store 2 builds SellItem and OrderItem rows instead.
		if (no == 1) {
			c.sellButton = BC<SellButton>(cu, "Sell");
			c.sellButton.button = c.sellButton.GetComponent<Button>();
		}
		c.rejectButton = BC<RejectButton>(cu, "Reject");
		c.waitButton = BC<WaitButton>(cu, "Wait");
		c.waitButton.timeText = T(c.waitButton.gameObject, "Timer");
		if (no == 2) {
			CustomerUI2 c2 = (CustomerUI2)c;
			c2.listObject = U("Stock", cu); c2.orderListObject = U("Orders", cu); c2.weedImage = Spr("Weed");
			c2.scroll = cu.AddComponent<ScrollRect>();
			r = c2.sellPack = Row<SellItem>("SellItem"); RowTexts(r.GetComponent<SellItem>(), r, "title", "quantity"); r.GetComponent<SellItem>().button = r.GetComponent<Image>();
			r = c2.orderPack = Prefab(U("OrderItem", null));
			OrderItem oi = r.AddComponent<OrderItem>();
			RowTexts(oi, r, "title", "quantity"); oi.image = r.AddComponent<Image>(); oi.check = U("Check", r);
		}
		// left active (faded out) so its tweens wake: ShowDialog hides it before any customer came

		GameObject io = U("Info", cv);
		io.AddComponent<CanvasGroup>().alpha = 0;
		InfoUI info = ui.infoUI = io.AddComponent<InfoUI>();
		// The fade in finishes by naming "Hide", and the fade out waits 3 seconds before it
		// starts.
		info.text = T(io, "Message"); info.fadeIn = Tw(io, 1, "Hide"); info.fadeOut = Tw(io, 0); info.fadeOut.delay = 3;

		// The dialog's fade out has off set, so it disables the dialog when done, and the dialog
		// starts inactive.
		GameObject dg = Panel("Dialog", cv, out fi, out fo, null, true);
		Dialog d = ui.dialog = dg.AddComponent<Dialog>();
		d.fadeIn = fi; d.fadeOut = fo; d.title = T(dg, "Title"); d.desc = T(dg, "Desc");
		d.yesButton = BC<DialogButton>(dg, "Yes"); d.noButton = BC<DialogButton>(dg, "No");
		dg.SetActive(false);

		GameObject ev = U("Events", cv);
		EventNotificationUI eu = ui.eventUI = ev.AddComponent<EventNotificationUI>();
		// Each notification is a text whose object name and caption differ, for example "Thieves"
		// reads "THIEF".
		eu.closed = T(ev, "Closed", "CLOSED").gameObject; eu.mold = T(ev, "Mold", "MOLD").gameObject;
		eu.mites = T(ev, "Mites", "MITES").gameObject; eu.thieves = T(ev, "Thieves", "THIEF").gameObject; eu.fire = T(ev, "Fire", "FIRE").gameObject;

		// stats, tutorial, daily rewards, ads
		GameObject st = U("Stats", cv);
		st.AddComponent<CanvasGroup>().alpha = 0;
		StatManager sm = st.AddComponent<StatManager>();
		sm.show = Tw(st, 1); sm.hide = Tw(st, 0, "OnHide");
		Text[] s = Texts(st, "Profit", "Harvested", "Served", "Rejected", "Satisfaction", "TodayProfit", "TodayHarvested", "TodayServed", "TodayRejected", "TodayRep");
		sm.profitLabel = s[0]; sm.harvestLabel = s[1]; sm.servedLabel = s[2]; sm.rejectedLabel = s[3]; sm.satisfactionLabel = s[4];
		sm.profitLabelT = s[5]; sm.harvestLabelT = s[6]; sm.servedLabelT = s[7]; sm.rejectedLabelT = s[8]; sm.reputationLabelT = s[9];

		GameObject tu = Panel("TutorialPanel", cv, out fi, out fo);
		TutorialUI tui = tu.AddComponent<TutorialUI>();
		tui.fadeIn = fi; tui.fadeOut = fo; tui.title = T(tu, "Title"); tui.description = T(tu, "Description");
		tu.SetActive(false);
		Tutorial tut = C<Tutorial>(root, "Tutorial");
		tut.tut = tui;
		// Titles, descriptions and cameras line up by index across the three steps.
		tut.titles = new[] { "Welcome to your Weed Shop!", "Grow", "Sell" };
		tut.descriptions = new[] { "This is your shop.", "Plant seeds in pots and water them.", "Serve the customers at the register." };
		tut.cp = new[] { cp.registerCamera, cp.weedCamera, cp.registerCamera };

		GameObject dr = Panel("DailyRewards", cv, out fi, out fo, "DestroyThis");
		DailyRewardsUI dui = dr.AddComponent<DailyRewardsUI>();
		// The fade in's completion name is replaced after Panel, while the fade out keeps
		// "DestroyThis".
		fi.onComplete = "PlaySound";
		dui.fadeIn = fi; dui.fadeOut = fo;
		B(dr, "Collect", dui, "Hide");
		dui.items = new DailyReward[7];
		for (int i = 0; i < 7; i++) {
			DailyReward it = dui.items[i] = C<DailyReward>(dr, "Day" + (i + 1));
			// The default amount is 100 * day. Example: day 5 gives 500 "g Weed", and days 6 and 7
			// give 600 and 700 cash. Days 2 to 4 use seed0, pot0 and recipe from Items.
			it.day = i + 1; it.amount = 100 * (i + 1); it.sprite = Spr("Reward");
			it.dayText = T(it.gameObject, "Day"); it.amountText = T(it.gameObject, "Amount");
			it.image = I(it.gameObject, "Image"); it.checkmark = I(it.gameObject, "Check");
			switch (i) {
			case 0: it.cash = true; it.description = "Cash"; break;
			case 1: it.seed = seed0; it.amount = 2; it.description = "Seeds"; break;
			case 2: it.supply = pot0; it.amount = 2; it.description = "Pots"; break;
			case 3: it.bake = recipe; it.amount = 1; it.description = "Recipe"; break;
			case 4: it.weed = true; it.description = "g Weed"; break;
			default: it.cash = true; it.description = "Cash"; break;
			}
		}

		GameObject ad = U("Ads", cv);
		LorreDorAds ads = ad.AddComponent<LorreDorAds>();
		ads.gameID = 1; ads.adsClass = "Ads";
		GameObject adc = U("AdCanvas", ad);
		ads.canvas = adc.AddComponent<Canvas>();
		ads.bannerImage = B(adc, "Banner", ads, "OnBannerClicked").GetComponent<Image>();
		ads.descriptionText = T(adc, "AdText");
		B(adc, "Resume", ads, "OnResumeClicked"); B(adc, "Quit", ads, "OnQuitClicked");
		// The ad canvas starts hidden.
		adc.SetActive(false);
	}

	static void PcPages(GameObject pc, int no)
	{
		// Desktop is page 0. Every other page gets a Desktop button calling PCPage(i) and its own
		// Desktop button calling PCPage(0). The order differs by store, so the indices do too:
		// Cash is page 4 in store 1 and page 6 in store 2.
		string[] names = no == 1
			? new[] { "Desktop", "Seeds", "Supplies", "Merch", "Cash", "Pimps", "Email", "Stores" }
			: new[] { "Desktop", "Seeds", "Supplies", "Bakes", "Merch", "Pimps", "Cash", "Email", "Stores" };
		GameObject[] pages = new GameObject[names.Length];
		for (int i = 0; i < names.Length; i++) {
			GameObject p = pages[i] = U(names[i] + "Page", pc);
			if (i > 0) { B(pages[0], names[i], ui, "PCPage", i); B(p, "Desktop", ui, "PCPage", 0); }
			switch (names[i]) {
			case "Seeds": ShopPage(p, Shop.Type.Seed); break;
			case "Supplies": ShopPage(p, Shop.Type.Supply); break;
			case "Merch": ShopPage(p, Shop.Type.Merch); break;
			case "Bakes": ShopPage(p, Shop.Type.Bake); break;
			case "Pimps": ShopPage(p, Shop.Type.Pimp); break;
			case "Cash":
				// The ids cash1 to cash3 match the productIDs Billing creates.
				for (int k = 1; k <= 3; k++) {
					CashButton cb = BC<CashButton>(p, "Cash" + k);
					cb.purchaseID = "cash" + k; cb.cashMoney = T(cb.gameObject, "Reward"); cb.realMoney = T(cb.gameObject, "Price");
				}
				break;
			case "Email":
				EmailInbox ei = p.AddComponent<EmailInbox>();
				ei.content = U("Mails", p);
				GameObject ev = U("Mail", p);
				EmailView v = ei.emailView = ev.AddComponent<EmailView>();
				// The body starts with a default message.
				v.title = T(ev, "Subject"); v.desc = T(ev, "Body", "No new tasks. Enjoy the day!"); v.req = T(ev, "Todo"); v.reward = T(ev, "Reward");
				GameObject row = ei.emailItem = Row<EmailItem>("EmailItem");
				EmailItem e = row.GetComponent<EmailItem>();
				e.title = T(row, "Title"); e.notification = I(row, "Unread"); e.notification.sprite = Spr("new"); e.rect = (RectTransform)row.transform;
				break;
			case "Stores":
				for (int k = 1; k <= 2; k++) {
					GameObject sb = U("Store" + k, p);
					GoToStoreButton g = sb.AddComponent<GoToStoreButton>();
					// Store 1 needs level 1 and costs 0; store 2 needs level 3 and costs 2000.
					g.storeNo = k; g.level = k == 1 ? 1 : 3; g.price = k == 1 ? 0 : 2000;
					g.goToButton = B(sb, "Go" + k, g, "GoTo"); g.buyButton = B(sb, "Unlock" + k, g, "Buy");
					g.cashText = T(sb, "Price"); g.lockedText = T(sb, "Locked");
				}
				break;
			}
			// Every page, Desktop included, starts inactive.
			p.SetActive(false);
		}
		ui.pcNav.pages = pages;
	}

	// Settings: a panel over the store (not the PC, where touch is off and dialog buttons would not answer).
	static void Settings(GameObject p)
	{
		foreach (string id in new[] { "sound", "music", "video" }) {
			// The three toggles are named by their ids, so "click sound" finds them by object
			// name.
			ToggleScript ts = BC<ToggleScript>(p, id);
			ts.id = id; ts.button = ts.GetComponent<Image>(); ts.on = Spr("on"); ts.off = Spr("off");
		}
		GameObject sl = U("Speed", p);
		Slider slider = sl.AddComponent<Slider>();
		SetSpeedValue ss = sl.AddComponent<SetSpeedValue>();
		ss.slider = slider; ss.min = 20; ss.max = 200;
		// Connected here and not through a Wire; setting Slider.value raises onValueChanged, so
		// the slide command reaches SliderChanged with a value clamped to 20..200.
		slider.onValueChanged.AddListener(ss.SliderChanged);
		BC<ResetDataButton>(p, "Reset Data");
		GameObject rb = U("Rate", p);
		RateButton rate = rb.AddComponent<RateButton>();
		rate.rateButton = B(rb, "Rate Us", rate, "OnClick");
		rate.rateImage = rate.rateButton.GetComponent<Image>();
		rate.codeField = U("Code", rb).AddComponent<InputField>();
		// The Submit button sits under the code field's object.
		rate.submitButton = B(rate.codeField.gameObject, "Submit", rate, "OnSubmit");
		ShareButton share = BC<ShareButton>(p, "Share");
		share.realScreen = true; share.sm = share.gameObject.AddComponent<ScrenshotMaker>();
		AdExpansionButton more = BC<AdExpansionButton>(p, "More Games");
		// The "NEW GAMES!" text is the only go-to entry and starts hidden.
		more.level = 1; more.goToButtons = new[] { T(p, "NewGames", "NEW GAMES!").gameObject };
		more.goToButtons[0].SetActive(false);
	}

	static void ShopPage(GameObject p, Shop.Type type)
	{
		GameObject list = U("List", p);
		Scroll(list);
		Shop shop = list.AddComponent<Shop>();
		shop.type = type;
		GameObject pv = U("Preview", p);
		Preview v = shop.preview = pv.AddComponent<Preview>();
		v.title = T(pv, "Title"); v.desc = T(pv, "Desc"); v.bgr1 = I(pv, "Bg1"); v.bgr2 = I(pv, "Bg2");
		v.lockedText = T(pv, "Locked");
		// Built with an empty label and no target, then renamed "Buy" so it can be found by name,
		// with its Wire pointed at a BuyButton added to the same object.
		v.buyButton = B(pv, "", null, "OnClick");
		v.buyButton.name = "Buy";
		Wire w = v.buyButton.GetComponent<Wire>(); w.target = v.buyButton.gameObject.AddComponent<BuyButton>();
		v.buyText = T(v.buyButton.gameObject, "BuyText");
		v.infoPanel = U("Info", pv);
		v.cash = T(v.infoPanel, "Profit"); v.weed = T(v.infoPanel, "Yield"); v.time = T(v.infoPanel, "Time");
		v.circle = U("Owned", pv); v.quantity = T(v.circle, "Quantity");
		GameObject pack = shop.itemPack = Row<Pack>("Pack");
		Pack pk = pack.GetComponent<Pack>();
		// The pack row's root Image is the one shown as its image.
		pk.title = T(pack, "Name"); pk.price = T(pack, "Price"); pk.image = pack.GetComponent<Image>();
	}
}
