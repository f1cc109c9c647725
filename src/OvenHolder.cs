/*
 * Holds one oven slot, saving the placed oven's bake id under location plus object name, with -1
 * for empty. Start rebuilds a saved oven from inventory, and AddOven spawns the bake's prefab and
 * records it. RemoveOven returns the oven to inventory only when it is free. Clicks open the oven
 * inventory when the slot is empty and go to the oven otherwise.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class OvenHolder : MonoBehaviour {
	public GameObject hudSpot;

	private OvenScript oven;
	private BakeStatus bakeStatus;

	// Use this for initialization
	void Start () {
		int id = ASS.Instance.GetInt(Game.Instance.Location + name, -1);		
		if(id != -1){
			AddOven(Inventory.Instance.bakeI.GetBake(id));
		}
	}
	
	public void AddOven(Bake b){
		if(b != null){
			GameObject o = Instantiate(b.bakeItem) as GameObject;
			o.transform.parent = gameObject.transform;
			o.transform.localPosition = Vector3.zero;
			o.transform.localScale = new Vector3(.87f, 1.09f, 1.09f);
			oven = o.GetComponent<OvenScript>();			
			oven.Init(this, b);

			ASS.Instance.SetInt(Game.Instance.Location + name, b.id);
		}
	}

	public void RemoveOven(){
		if(!oven.IsOccupied){
			Inventory.Instance.bakeI.AddBake(oven.Bak);			
			DestroyImmediate(oven.gameObject);
			ASS.Instance.SetInt(Game.Instance.Location + name, -1);
		}		
	}
	
	public bool IsOccupied {
		get {
			// Looks up the child oven on every call and stores it, so YoClick reaches the current
			// one.
			oven = gameObject.GetComponentInChildren<OvenScript>();
			if(!oven){
				return false;
			}
			return true;
		}
	}

	public void YoClick () {
		if(!IsOccupied){
			Manager.Instance.UI.inventoryUI.InitOvenInventory(this);
			Manager.Instance.UI.bakeMenu.Hide();
			MasterAudio.PlaySound("click");			
		}else{
			oven.YoClick();			
		}
	}
	
	#region BakeStatus
	public BakeStatus AddBakeStatus(){
		GameObject w = Instantiate(Manager.Instance.UI.bakeStatus) as GameObject;
		w.transform.parent = Manager.Instance.UI.liveUI.transform;
		w.transform.localScale = Vector3.one;
		bakeStatus = w.GetComponent<BakeStatus>();
		// The oven must be placed first, since the widget anchors to its hudSpot.
		bakeStatus.AssignTo(oven.hudSpot);
		return bakeStatus;
	}
	
	public void RemoveBakeStatus (){
		bakeStatus.DestroyStatus();
	}
	#endregion
	
	public void Migrate (string loc) {
		// Copies the PlayerPrefs value into ASS, or -1 when none.
		ASS.Instance.SetInt(loc + name, PlayerPrefs.GetInt(loc + name, -1));
	}
}
