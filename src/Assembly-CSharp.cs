using System.Runtime.CompilerServices;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using dalreno;

public class Game  : Singleton<Game> {
	public int hash;
	public int dabs;

	public int weedNotify;
	public int pcNotify;
	public int registerNotify;
	public int bakeNotify;
	public int hashNotify;

	private int edibles = 0;

	private List<WeedScript> wList;
	private List<AI> aList;
	private List<Mission> mList;
	private List<EdibleScript> eList;
	private List<MachineScript> hList;

	public int cash = 5000;
	public int weed = 420;
	public int weedCapacity = 100;
	public int bakeCapacity = 10;
	public int xp = 2000;
	public int xpLevel = 1;

	public float xpBase = 10;
	public float xpScale = 4;

	private int capacity;
	private int ecapacity;

	private int weedShopLevel = 1;

	void Awake(){
		GetData();

		wList = new List<WeedScript>();
		aList = new List<AI>();
		mList = new List<Mission>();
		eList = new List<EdibleScript>();
		hList = new List<MachineScript>();
	}
	// Use this for initialization
	void Start () {
		UpdateCapacity(false);
		UpdateEdibleCapacity(false);
	}
	
	void GetData(){
		int[] data = ASS.Instance.GetIntArray(Location + "GD");
		// An empty array means no save yet for this location, so the field defaults stay in place.
		if(data.GetLength(0) != 0){
			cash = data[0];
			weed = data[1];
			xp = data[2];
			xpLevel = data[3];
			edibles = EdibleCount();
			// Records of 6 or fewer entries carry no hash or dabs values, and the defaults are
			// kept.
			if(data.Length > 6){
				hash = data[5];
				dabs = data[6];
			}
		}
		weedShopLevel = ASS.Instance.GetInt("WSLevel", 1);
	}

	private int EdibleCount(){
		int count = 0;
		foreach(Bake b in Inventory.Instance.bakeI.edibles){
			count += b.EQuantity;
		}
		return count;
	}

	/// <summary>
	/// Debounced: every change restarts a 1 s timer, so a burst of changes costs one write.
	/// </summary>
	public void SaveData(){
		CancelInvoke("DelayedSave");
		Invoke("DelayedSave", 1f);
	}
	private void DelayedSave(){
		// Fixed layout: 0 cash, 1 weed, 2 xp, 3 xpLevel, 4 edibles, 5 hash, 6 dabs. GetData and
		// getLevel read by these indexes.
		int[] data = new int[7];
		data[0] = cash;
		data[1] = weed;
		data[2] = xp;
		data[3] = xpLevel;
		data[4] = edibles;
		data[5] = hash;
		data[6] = dabs;
		ASS.Instance.SetIntArray(Location + "GD", data);
	}
	public string Location{
		get{ return GameSpecific.location;}
	}
	public int Cash{
		get{ return cash;}
		set{
			// Adds rather than assigns: "Cash = -amount" spends and "Cash = amount" earns, so the
			// value given is always a change, never a new total.
			cash += value;
			Manager.Instance.UI.sideNav.UpdateData();
			if(Manager.Instance.Money != null){
				Manager.Instance.Money.UpdateCash();
			}
			SaveData();
		}
	}
	public int Weed{
		get{ return weed;}
		set{
			// Gains apply only while stock is below Capacity and are then clipped to it; a gain
			// made when already full is dropped, but SaveData still runs.
			if(weed < Capacity && value > 0){
				weed += value;
				if(weed > Capacity) weed = Capacity;
				if(weed < 0) weed = 0;
				Manager.Instance.JC.UpdateWeed();
				Manager.Instance.MC.SetProgress(Mission.Type.Harvest, value);
				Manager.Instance.UI.sideNav.UpdateData();

				Manager.Instance.Stats.Harvest = value;
			}else if(value < 0){
				weed += value;
				if(weed < 0) weed = 0;
				Manager.Instance.UI.sideNav.UpdateData();
			}
			SaveData();
		}
	}
	public int Hash{
		get{ return hash;}
		set{
			// Like Cash, the setter takes a change. A zero change only schedules a save, and only
			// removals count toward the Hash mission.
			if(value > 0){
				hash += value;
				if(hash < 0) hash = 0;
				Manager.Instance.UI.sideNav.UpdateData();
			}else if(value < 0){
				Manager.Instance.MC.SetProgress(Mission.Type.Hash, -value);
				hash += value;
				if(hash < 0) hash = 0;
				Manager.Instance.UI.sideNav.UpdateData();
			}
			SaveData();
		}
	}
	public int Dabs{
		get{ return dabs;}
		set{
			// Same rule as Hash: the setter takes a change, and only removals count toward the
			// Dabs mission, as a positive amount.
			if(value > 0){
				dabs += value;
				if(dabs < 0) dabs = 0;
				Manager.Instance.UI.sideNav.UpdateData();
			}else if(value < 0){
				Manager.Instance.MC.SetProgress(Mission.Type.Dabs, -value);
				dabs += value;
				if(dabs < 0) dabs = 0;
				Manager.Instance.UI.sideNav.UpdateData();
			}
			SaveData();
		}
	}
	public int Edibles{
		get{ 
			int count = 0;
			foreach(Bake b in Inventory.Instance.bakeI.edibles){
				count += b.EQuantity;
			}
			return count;
		}
	}
	public int XP{
		get{ return xp;}
		set{
			if(value > 0){
				xp += value;
				// On reaching the threshold the level goes up by one and XP is passed 0, which the
				// value > 0 guard ignores. XP keeps its total, so the bar rolls into the next
				// band. The early return skips SaveData here because XPLevel already saves.
				if(xp >= CalculateNextXP(XPLevel)){
					XPLevel = 1;
					XP = 0;
					return;
				}else{
					Manager.Instance.UI.sideNav.UpdateData();
					Manager.Instance.Stats.Reputation = value;
				}
			}
			SaveData();
		}
	}
	public int XPLevel{
		get{ return xpLevel;}
		set{
			// Takes a change, like Cash. The XP raise keeps xp at or above the new level's lower
			// bound, so GetXPPercent never goes below 0 after a level jump.
			if(value != 0){
				xpLevel += value;
				if(xp < CalculateNextXP(xpLevel - 1)) xp = CalculateNextXP(xpLevel - 1);
				Manager.Instance.UI.ShowLevelUp();
				// Consumable merch lasts only until the next level: each level-up takes one unit
				// of every consumable held.
				Inventory.Instance.merchI.RemoveConsumables();
				SaveData();
				// Missions refresh 1.5 s later rather than at once, after the level-up display has
				// been shown.
				Invoke("DelayMission", 1.5f);
			}
		}
	}
	public int WSLevel{
		get{ return weedShopLevel;}
		set{
			// Only ever rises; a lower value is ignored but the current level is still written
			// back.
			if(weedShopLevel < value) weedShopLevel = value;
			ASS.Instance.SetInt("WSLevel", weedShopLevel);
		}
	}
	void DelayMission(){
		Manager.Instance.MC.UpdateMissions();
	}
	/// <summary>
	/// Returns false and opens a PC screen when funds are short. The screen number depends on
	/// whether a location prefix is set.
	/// </summary>
	public bool SpendCash(int amount){
		if(amount > Cash){
			if(Location == string.Empty) Manager.Instance.UI.PCOn(4);
			else Manager.Instance.UI.PCOn(6);
			Manager.Instance.UI.ShowMessage("Not enough cash money! Get some!");
			return false;
		}
		Cash = -amount;
		return true;
	}
	public int Capacity{
		get{ return capacity;}
	}
	public int EdibleCapacity{
		get{ return ecapacity;}
	}
	public void EarnCash(int amount){
		Manager.Instance.UI.ShowMessage("+$" + amount + " + 1Rep.");
		Cash = amount;
		XP = 1;
		Manager.Instance.MC.SetProgress(Mission.Type.Profit, amount);
		Manager.Instance.Stats.Profit = amount;
	}
	public string GetXPString(){
		return "" + XP + "/" + CalculateNextXP(XPLevel);
	}
	/// <summary>
	/// Progress within the current level as 0..1. At level 2 with 150 XP this is (150-80)/(226-80)
	/// ≈ 0.48.
	/// </summary>
	public float GetXPPercent(){
		float next = XP;
		float prevTotal = CalculateNextXP(XPLevel);
		float currentTotal = CalculateNextXP(XPLevel-1);
		return (XP - currentTotal)/(prevTotal-currentTotal);
	}
	/// <summary>
	/// Total XP that ends a level: (level*xpScale)^1.5*xpBase, truncated. With the defaults, level
	/// 1 gives 4^1.5*10 = 80, level 2 gives 8^1.5*10 = 226, and level 0 gives 0.
	/// </summary>
	private int CalculateNextXP(int level){
		return (int)(Mathf.Pow(level*xpScale, 1.5f)*xpBase);
	}
	/// <summary>
	/// Capacity is the base plus improveCapacity times quantity for every owned supply. It is
	/// cached and must be recomputed after supplies change.
	/// </summary>
	public void UpdateCapacity(bool updateUI){
		float buffer = this.weedCapacity;
		foreach(Supply s in Inventory.Instance.supplyI.supplies){
			if(s.improveCapacity > 0 && s.Quantity > 0){
				buffer += s.improveCapacity*s.Quantity;
			}
		}
		capacity = (int)buffer;
		if(updateUI){
			Manager.Instance.UI.sideNav.UpdateData();
			Manager.Instance.JC.UpdateJars();
		}
	}
	/// <summary>
	/// Same scheme as UpdateCapacity, using the bake items.
	/// </summary>
	public void UpdateEdibleCapacity(bool updateUI){
		float buffer = this.bakeCapacity;
		foreach(Bake b in Inventory.Instance.bakeI.bakes){
			if(b.improveCapacity > 0 && b.Quantity > 0){
				buffer += b.improveCapacity*b.Quantity;
			}
		}
		ecapacity = (int)buffer;
		if(updateUI){
			Manager.Instance.UI.sideNav.UpdateData();
			Manager.Instance.FC.UpdateFridges();
		}
	}
	/// <summary>
	/// Unknown ids give 0.
	/// </summary>
	public int Notification(string id){
		switch(id){
		case "pc":
			return pcNotify;
		case "weed":
			return weedNotify;
		case "register":
			return registerNotify;
		case "bake":
			return bakeNotify;
		case "hash":
			return hashNotify;
		}
		return 0;
	}
	/// <summary>
	/// Each counter equals the size of its list; Remove takes away one entry.
	/// </summary>
	public void AddNotification(WeedScript n){
		// A plant raises it for being done, dry, moldy or mity, and one harvest clears it: it counts once.
		if(!wList.Contains(n)) wList.Add(n);
		weedNotify = wList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void AddNotification(EdibleScript n){
		eList.Add(n);
		bakeNotify = eList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void AddNotification(MachineScript n){
		hList.Add(n);
		hashNotify = hList.Count;
        Manager.Instance.UI.sideNav.UpdateData();
	}
	public void AddNotification(Mission n){
		// UpdateMissions runs again after each accomplishment and level-up: a mission counts once.
		if(!mList.Contains(n)) mList.Add(n);
		pcNotify = mList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void AddNotification(AI n){
		aList.Add(n);
		registerNotify = aList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void RemoveNotification(WeedScript n){
		wList.Remove(n);
		weedNotify = wList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void RemoveNotification(EdibleScript n){
		eList.Remove(n);
		bakeNotify = eList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
    public void RemoveNotification(MachineScript n)
    {
        hList.Remove(n);
        hashNotify = hList.Count;
        Manager.Instance.UI.sideNav.UpdateData();
    }
    public void RemoveNotification(Mission n){
		mList.Remove(n);
		pcNotify = mList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	public void RemoveNotification(AI n){
		aList.Remove(n);
		registerNotify = aList.Count;
		Manager.Instance.UI.sideNav.UpdateData();
	}
	/// <summary>
	/// Reads the saved level of any location without loading it; 1 if that location has no save.
	/// </summary>
	public int getLevel(string loc){
		int[] data = ASS.Instance.GetIntArray(loc + "GD");
		if(data.GetLength(0) > 0){
			return data[3];
		}
		return 1;
	}
	/// <summary>
	/// product[0] picks the stock (0 weed, 1 hash, 2 dabs) and product[1] is the amount. Any other
	/// kind gives false.
	/// </summary>
	public bool HasEnoughProduct(int[] product){
		switch(product[0]){
		case 0:
			if(product[1] <= Weed) return true;
			break;
		case 1:
			if(product[1] <= Hash) return true;
			break;
		case 2:
			if(product[1] <= Dabs) return true;
			break;
		}
		return false;
	}
}

public class HideOnLevel : MonoBehaviour {
	public int level;

	// Use this for initialization
	void Start () {
		if(Game.Instance.XPLevel < level){
			gameObject.SetActive(true);
		}else{
			gameObject.SetActive(false);
		}
	}
}

public class Hud3D : Singleton<Hud3D> {
	public GameObject camera;
	public GameObject tazer;
	public GameObject bottle;
	public GameObject hidePos;
	public GameObject showPos;

	private CharacterController characterController;
	private bool tazerVisible;
	// Use this for initialization
	void Start () {
		DisableTazer();
	}
		
	public void ShowTazer(){
		// The guard stops a second show from restarting the tween. The cancel stops a hide still
		// in progress.
		if(!tazerVisible){
			LeanTween.cancel(tazer);
			tazerVisible = true;
			tazer.SetActive(true);
			camera.SetActive(true);
			LeanTween.move(tazer, showPos.transform.position, 1f).setEase(LeanTweenType.easeOutCubic);
			LeanTween.rotate(tazer, showPos.transform.rotation.eulerAngles, 1f).setOnComplete(ZapTazer);
		}
	}
	void ZapTazer(){
		LeanTween.delayedCall(0.6f, HideTazer);
		DarkTonic.MasterAudio.MasterAudio.PlaySound("taser");
	}
	public void HideTazer(){
		if(tazerVisible){
			LeanTween.cancel(tazer);
			tazerVisible = false;
			LeanTween.move(tazer, hidePos.transform.position, 1f).setEase(LeanTweenType.easeInCubic);
			LeanTween.rotate(tazer, hidePos.transform.rotation.eulerAngles, 1f).setOnComplete(DisableTazer);
		}
	}
	void DisableTazer(){
		tazer.SetActive(false);
		camera.SetActive(false);
	}
	public void ThrowBottle(Vector3 targetPos){
		DarkTonic.MasterAudio.MasterAudio.PlaySound("throw");
		camera.SetActive(true);
		bottle.SetActive(true);
		bottle.transform.position = Camera.main.transform.position;
		LeanTween.rotateAround(bottle, Vector3.forward, 700f, 0.7f);
		LeanTween.move(bottle, targetPos + Vector3.up*1.5f, 0.7f).setOnComplete(DisableBottle);
	}
	void DisableBottle(){
		DarkTonic.MasterAudio.MasterAudio.PlaySound("break");
		bottle.SetActive(false);
		camera.SetActive(false);
	}
}

public class MoveTarget : MonoBehaviour {
	public Transform target;

	void OnEnable(){
		target.position = transform.position;
		target.rotation = transform.rotation;
	}
}

public class SeedAnimation : MonoBehaviour {
	public GameObject seed;
	private Vector3 origPos;

	void Awake(){
		// The start position is captured once so Init can replay from it each time.
		origPos = seed.transform.localPosition;
	}
	public void Init(){
		print ("start");
		seed.transform.localPosition = origPos;
		LeanTween.rotateAround(seed, Vector3.up, 720f, 2f);
		LeanTween.moveLocal(seed, Vector3.zero, 2f).setEase(LeanTweenType.easeInExpo);
	}
}

public class ThievesAndRobbers : MonoBehaviour {

	public GameObject[] thieves;
	public GameObject[] robbers;

	public Transform origin;
	public Transform destination;

	public int startLevel;
	public int startLevel2;

	GameObject activeAhole;

	public float quietTime;

	private float timer = 0;
	private float qt;

	void Awake(){
		// The wait before each spawn attempt is random, between quietTime and quietTime + 120 s.
		qt = Random.Range(quietTime, quietTime+120f);
	}
	void Update () {
		timer+=Time.deltaTime;
		if(timer > qt){
			Spawn();
			qt = Random.Range(quietTime, quietTime+120f);
			timer = 0;
		}
	}
	void Spawn(){
		float d = Random.Range(0f,1f);
		// Only one intruder can be active at a time. The quiet timer still resets when nothing
		// spawns.
		if(!activeAhole && Game.Instance.XPLevel >= startLevel){
			// About 80% of the spawn rolls try for a thief. A robber needs the remaining roll,
			// startLevel2, and a stored "Jacked" level below the current level.
			if(d < 0.8f){
				activeAhole = Instantiate(thieves[Random.Range(0, thieves.GetLength(0))], origin.position, Quaternion.identity) as GameObject;
				activeAhole.GetComponent<CAI>().InitNPC(origin, destination);
			}else if(ASS.Instance.GetInt(Game.Instance.Location + "Jacked", 0) < Game.Instance.XPLevel && Game.Instance.XPLevel >= startLevel2){
				activeAhole = Instantiate(robbers[Random.Range(0, robbers.GetLength(0))], origin.position, Quaternion.identity) as GameObject;
				activeAhole.GetComponent<CAI>().InitNPC(origin, destination);
			}
		}
	}
}

public class Tutorial : MonoBehaviour {
	public TutorialUI tut;

	public string[] titles;
	[TextArea]
	public string[] descriptions;
	public Transform[] cp;

	private CamNav cam;
	private float textTime = 5f;
	private float waitTime = 2f;
	private float travelTime = 3f;

	// Use this for initialization
	void Start () {
		cam = Manager.Instance.Cam;
	}
	public void StartTutorial(){
		TouchManager.Instance.Touch = false;
		tut.gameObject.SetActive(true);
		tut.Show();
		StartCoroutine("TR");
	}
	/// <summary>
	/// titles, descriptions and cp must be the same length. Only cp[0] may be null, and that skips
	/// the first camera move.
	/// </summary>
	IEnumerator TR(){
		if(cp[0] != null) cam.GoTo(cp[0], 4f);
		tut.SetText(titles[0], descriptions[0]);
		yield return new WaitForSeconds(textTime);
		tut.Hide();
		for(int i = 1; i < titles.Length; i++){
			cam.GoTo(cp[i], travelTime);
			yield return new WaitForSeconds(waitTime);
			tut.SetText(titles[i], descriptions[i]);
			tut.Show();
			yield return new WaitForSeconds(textTime);
			tut.Hide();
		}
		yield return new WaitForSeconds(0.5f);
		tut.gameObject.SetActive(false);
		// Writing 0 under "First" records that this location's tutorial is done.
		ASS.Instance.SetInt(Game.Instance.Location + "First", 0);
		cam.EnableStuff();
		Manager.Instance.UI.ShowControls();
		Manager.Instance.Spawn.SpawnNPC();
	}
}

public class VendingMachine : MonoBehaviour {
	public int capacity;
	public Transform target;

	public Transform uiAnchor;

	public Text quantityText;

	void Start () {
		GameObject go = quantityText.gameObject;
		go.transform.position = uiAnchor.position;
		go.transform.rotation = uiAnchor.rotation;
		quantityText.text = Weed.ToString();
	}

	public int Weed{
		// Stock is saved per location and starts at 100 before the first write.
		get{ return ASS.Instance.GetInt(Game.Instance.Location + "Vending_Weed", 100);}
		set{ 
			ASS.Instance.SetInt(Game.Instance.Location + "Vending_Weed", value); 
			quantityText.text = value.ToString();
		}
	}

	void OnTriggerEnter(Collider other){
		if(other.tag == "NPC"){
			AI ai = other.gameObject.GetComponent<AI>();
			if(ai != null && ai.vending){
				ai.anim.SetTrigger("Push");
				StartCoroutine("ProcessSale", ai);
			}
		}
	}
	/// <summary>
	/// The 2 s wait lets the push animation play before stock changes.
	/// </summary>
	IEnumerator ProcessSale(AI ai){
		yield return new WaitForSeconds(2f);
		VendingMachineSale(ai.person);
	}
	public void VendingMachineSale(Personality person){
		// Customers already served are ignored, so a second trigger entry sells nothing.
		if(!person.ai.served){
			int quantity = Brain.Instance.WeedQuantity(person);
			int price = Brain.Instance.WeedPrice(person);
			if(quantity <= Weed){
				Weed -= quantity;
				Game.Instance.EarnCash(price);
				person.Sale();
				DarkTonic.MasterAudio.MasterAudio.PlaySound("sell");
			}else{
				person.NoSale();
			}
		}
	}

	void YoClick(){
		Manager.Instance.UI.ShowDialog(this.gameObject, "Refill The Weed 'O' Matic?", "To refill the vending machine to its full capacity you'll need " + (capacity - Weed) + "g of weed. \nRefill it now?", "Refill", "No");
	}
	/// <summary>
	/// Refilling takes exactly the shortfall from shop stock. It is all or nothing, and nothing
	/// moves when there is too little.
	/// </summary>
	public void Refill(){
		int n = capacity - Weed;
		if(Game.Instance.Weed >= n){
			Game.Instance.Weed = -n;
			Weed = capacity;
			DarkTonic.MasterAudio.MasterAudio.PlaySound("weed");
		}else{
			Manager.Instance.UI.ShowMessage("Not enough weed! Grow some more!");
			DarkTonic.MasterAudio.MasterAudio.PlaySound("buzz");
		}
	}
}

public class Bake : MonoBehaviour {
	public int id;
	public string bName;
	[Multiline]
	public string bDesc;
	public Type bType;
	public Sprite bImg;
	public int bPrice;
	public int bWeedRequired;
	public int bProfit;
	public int bTime;
	public int bLevel;
	public int improveCapacity;
	public int pieces;
	public Color imageColor1;
	public Color imageColor2;

	public GameObject bakeItem;
	public GameObject[] ingredients;

	public enum Type{
		Repice,
		Oven,
		Boost,
		Maintanance,
		Other
	}
	public void AddToInventory(){
		Quantity = 1;
	}
	public void RemoveFromInventory(){
		Quantity = -1;
	}
	/// <summary>
	/// Saved per location under the name with spaces removed. The setter adds to the saved count,
	/// so AddToInventory and RemoveFromInventory pass +1 and -1.
	/// </summary>
	public int Quantity{
		get{ return ASS.Instance.GetInt(Game.Instance.Location + "Bake_" + bName.Replace(" ", string.Empty), 0);}
		set{ ASS.Instance.SetInt(Game.Instance.Location + "Bake_" + bName.Replace(" ", string.Empty), Quantity + value);}
	}
	public int EQuantity{
		get{ return ASS.Instance.GetInt(Game.Instance.Location + "Edible_" + bName.Replace(" ", string.Empty), 0);}
		set{ 
			ASS.Instance.SetInt(Game.Instance.Location + "Edible_" + bName.Replace(" ", string.Empty), EQuantity + value);
			Manager.Instance.ED.UpdatePlates();
		}
	}
}

public class BakeList : MonoBehaviour {
	public Bake[] bakes;
	List<Bake> bakeInventory;
	public Bake[] edibles;
	Hashtable bakeHash;

	void Awake(){
		bakeInventory = new List<Bake>();
		bakeHash = new Hashtable();
		UpdateBake();
		UpdateEdibles();
	}
	void UpdateBake(){
		foreach(Bake b in bakes){
			if(b.Quantity > 0) bakeInventory.Add(b);
			// Ids must be unique: Hashtable.Add throws on a duplicate key.
			bakeHash.Add(b.id, b);
		}
	}
	public void AddBake(Bake bake){
		bake.AddToInventory();
		// Added without a duplicate check, so a second purchase lists the item twice.
		bakeInventory.Add(bake);
	}
	public void RemoveBake(Bake bake){
		bake.RemoveFromInventory();
		if(bake.Quantity < 1)
			bakeInventory.Remove(bake);
	}
	public Bake GetBake(int id){
		return bakeHash[id] as Bake;
	}
	public void UpdateEdibles(){
		List<Bake> eList = new List<Bake>();
		foreach(Bake b in bakes){
			// Only recipes at or below the current level count as edibles. Call this again after
			// levelling up.
			if(b.bType == Bake.Type.Repice && b.bLevel <= Game.Instance.XPLevel) eList.Add(b);
		}
		edibles = eList.ToArray();
	}

}

public class Ingredient : MonoBehaviour {

	public GameObject particleObject;

	[HideInInspector]
	public Vector3 origScale;

	public string soundFX;

	void Awake(){
		origScale = transform.localScale;
	}

	void Start () {
		// Starts hidden at zero scale and is grown from there when shown.
		transform.localScale = Vector3.zero;
		gameObject.SetActive(false);
	}

	bool clicked;
	/// <summary>
	/// Resetting on enable lets a pooled ingredient be clicked again each time it is shown.
	/// </summary>
	void OnEnable(){
		clicked = false;
	}
	void YoClick(){
		if(!clicked){
			clicked = true;
			DarkTonic.MasterAudio.MasterAudio.PlaySound(soundFX);
			Instantiate(particleObject, BakeGame.Instance.trayPosition.position, Quaternion.identity);
			BakeGame.Instance.AddIngredient(gameObject);
			ShowFX();
            Hide();
		}
	}
    private void ShowFX()
    {
        Transform fx = PathologicalGames.PoolManager.Pools["Ingredients"].Spawn(particleObject.name);
        fx.position = BakeGame.Instance.trayPosition.transform.position;

        PathologicalGames.PoolManager.Pools["Ingredients"].Despawn(fx, 2f);
    }
	public void Hide(){
		LeanTween.cancel(gameObject);
		LeanTween.scale(gameObject, Vector3.zero, 0.3f).setOnComplete(DisableThis);
	}
	void DisableThis(){
		gameObject.SetActive(false);
	}
}

public class Inventory : Singleton<Inventory> {
	public SeedList seedI;
	public SupplyList supplyI;
	public MerchList merchI;
	public BakeList bakeI;
	public PimpList pimpI;

}

public class Merch : MonoBehaviour {
	public string mName;
	[Multiline]
	public string mDesc;
	public Sprite mImg;
	public int mPrice;
	public int mLevel;
	public Color imageColor1;
	public Color imageColor2;
	public bool consumable;
	public int improveSatisfaction;
	public int improvePopularity;
	public int improveWaitTime;
	public int improveMoney;
	public int weedSecurity;
	public int moneySecurity;
	public bool progressivePricing;
	public float priceIncrease;

	public void AddToInventory(){
		Quantity = 1;
	}
	public void RemoveFromInventory(){
		Quantity = -1;
	}
	/// <summary>
	/// Same key scheme as Bake, under "Merch_". The Has* checks below depend on these
	/// space-stripped names.
	/// </summary>
	public int Quantity{
		get{ return ASS.Instance.GetInt(Game.Instance.Location + "Merch_" + mName.Replace(" ", string.Empty), 0);}
		set{ 
			ASS.Instance.SetInt(Game.Instance.Location + "Merch_" + mName.Replace(" ", string.Empty), Quantity + value);
		}
	}

}

public class MerchList : MonoBehaviour {
	public Merch[] merchs;

	public void AddMerch(Merch merch){
		merch.AddToInventory();
	}
	public void RemoveMerch(Merch merch){
		merch.RemoveFromInventory();
	}
	public bool HasSamples{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_FreeSamples", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasCam{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_SecurityCamera", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasTazer{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_StunGun", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasSafe{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_Safe", 0) > 0) 
				return true; 
			return false;
		}
	}

	public bool HasUpgrade{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_ShopUpgrade", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasJointBuddy{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_JointBuddy", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasBakedBuddy{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_BakedBuddy", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasVendingMachine{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_VendingMachine", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasDabsMachine{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_DabMaker", 0) > 0) 
				return true; 
			return false;
		}
	}
	public bool HasHashMachine{
		get{ 
			if(ASS.Instance.GetInt(Game.Instance.Location + "Merch_HashExtractor", 0) > 0) 
				return true; 
			return false;
		}
	}
	public void RemoveConsumables(){
		foreach(Merch m in merchs){
			if(m.consumable && m.Quantity > 0){
				RemoveMerch(m);
			}
		}
		MerchActivator.Instance.Activate();
	}
}
