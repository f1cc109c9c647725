/*
 * Runs one tray of baked goods in an oven, from insertion to removal. InsertTray slides the tray
 * in. FinishCooking then starts the oven and calls Init, which restores a saved six-int record or
 * starts a countdown of bake.bTime minutes. Update lowers timeRemaining with no floor, and the
 * BakeGoods coroutine steps through progress, finished, burnt and oven-fire stages, saving along
 * the way. RemoveTray slides the tray out, and DestroySelf clears the record.
 */
using UnityEngine;
using System.Collections;
using dalreno;
using System;
using DarkTonic.MasterAudio;

public class EdibleScript : MonoBehaviour {

	public Bake bake;
	private OvenScript oven;
	
	/// <summary>
	/// Seconds left; it keeps falling below zero after the bake is done, and BakeGoods reads how
	/// far below to decide when the goods burn.
	/// </summary>
	private float timeRemaining;
	private float timeTotal;

	private int fire;
	private int burnt;

	private BakeStatus bakeStatus;

	private bool notify = true;
	private Transform fireFX;
	private Transform smokeFX;
	
	private int addonID = -1;

	private float percent;
	private Texture finishedTexture;

	private bool baking;
	/// <summary>
	/// Seconds since the last save; BakeGoods and UpdateSave save and reset it once it passes 15.
	/// </summary>
	private float saveTimer;
	/// <summary>
	/// Oven wear in seconds, seeded from oven.Condition in Init and written back by SaveProgress,
	/// so wear carries from one tray to the next.
	/// </summary>
	private float ovenTimer;

	// Use this for initialization
	void Awake () {
		// The second renderer's texture is kept as the finished look before ChangeTexture swaps in
		// dough, so the prefab needs at least two renderers.
		finishedTexture = gameObject.GetComponentsInChildren<Renderer>()[1].material.mainTexture;
	}
	
	// Update is called once per frame
	void Update () {
		if(baking){
			timeRemaining -= Time.deltaTime;
			saveTimer += Time.deltaTime;
			ovenTimer += Time.deltaTime;
		}
	}

	#region Public Methods

	void OnDisable () {
		if(bakeStatus){
			bakeStatus.DestroyStatus();
		}		
	}
	
	public bool IsBaking {
		get {
			return baking;
		}
	}

	public void Init(OvenScript o, Bake b){
		oven = o;
		
		// FinishCooking passes null, which keeps the bake already on this tray.
		if(b != null){
			bake = b;
		}
		bakeStatus = oven.Place.AddBakeStatus();
		int[] edible = ASS.Instance.GetIntArray(Game.Instance.Location + oven.Place.gameObject.name + "_edible");
		// A record shorter than two ints, such as the empty array DestroySelf writes, counts as no
		// save; index 0, the bake id, is not read back.
		if(edible.GetLength(0) < 2){
			//Bake id, time remaining, time total, addon id, fire, burnt

			timeTotal = timeRemaining = bake.bTime * 60;
		}else{
			timeRemaining = edible[1];
			timeTotal = edible[2];			
			addonID = edible[3];
			fire = edible[4];
			burnt = edible[5];
		}
		ovenTimer = oven.Condition;
		baking = true;
		// Started by name so RemoveTray can stop it the same way.
		StartCoroutine("BakeGoods");						
	}
	
	public EdibleScript InsertTray (OvenScript o) {
		oven = o;
		transform.parent = oven.gameObject.transform;
		transform.localPosition = new Vector3(2f, .3f, 0f);
		transform.localScale = Vector3.one;
		// Slides from local x 2 to the resting spot PositionTray uses over one second, then runs
		// FinishCooking.
		LeanTween.moveLocal(gameObject, new Vector3(-0.086f, .3f, 0f), 1).setOnComplete(FinishCooking);		
		BakeGame.Instance.ResetCookArea();
		BakeGame.Instance.ExitBake();
		return this;
	}
	
	public void PositionTray (OvenScript o) {
		oven = o;
		transform.parent = oven.gameObject.transform;
		transform.localPosition = new Vector3(-0.086f, .3f, 0f);
		transform.localScale = Vector3.one;
	}
	
	public void RemoveTray(){
		baking = false;
		oven.Edible = null;
		
		// Pays out only for a tray at least 95% done that has not burnt.
		if(percent >= .95f && burnt == 0){
			bake.EQuantity = bake.pieces;
			Manager.Instance.MC.SetProgress(Mission.Type.Bake, bake.pieces, bake.bName.Replace(" ", string.Empty));
		}
		MasterAudio.PlaySound("beep");
		StopCoroutine("BakeGoods");
		LeanTween.moveLocal(gameObject, new Vector3(2f, .3f, 0f), 2f).setDelay(.5f).setOnComplete(DestroySelf);
		Transform[] childs = GetComponentsInChildren<Transform>();
		// Starting at 1 skips this object's own transform, which GetComponentsInChildren returns
		// first.
		for(int i=1; i< childs.GetLength(0); i++){
			LeanTween.moveLocalY(childs[i].gameObject, .2f, 2f).setDelay(.8f);
			LeanTween.rotateAround(childs[i].gameObject, Vector3.up,360f, 2f).setDelay(.8f);
		}
	}
	
	void AddGlitter(){
		Transform p = PathologicalGames.PoolManager.Pools["Main"].Spawn("Glitter");
		p.position = gameObject.transform.position;
		p.rotation = Quaternion.Euler(new Vector3(-90,0,0));
		PathologicalGames.PoolManager.Pools["Main"].Despawn(p, 5f);
		
	}
	#endregion
	
	#region Private Methods
	
	void FinishCooking () {
		MasterAudio.PlaySound("beep");
		oven.StartBaking();	
		Inventory.Instance.bakeI.RemoveBake(bake);
		oven.Edible.Init(oven, null);
	}
	
	/// <summary>
	/// Zero snaps the children to nothing at once; any other size cancels their tweens and scales
	/// them over half a second after a 0.4 second delay.
	/// </summary>
	public void ScaleTo(float percent){
		Transform[] childs = GetComponentsInChildren<Transform>();
		for(int i=1; i< childs.GetLength(0); i++){
			if(percent == 0f){
				childs[i].localScale = Vector3.one * percent;				
			}else{
				LeanTween.cancel(childs[i].gameObject);
				LeanTween.scale(childs[i].gameObject, Vector3.one * percent, .5f).setDelay(.4f);
			}
		}		
	}
	
	void SetColors () {		
		// Tints every renderer black once timeRemaining is below minus half of bTime; with bTime
		// 10 that is under -5.
		if(timeRemaining + bake.bTime * .5f < 0){
			Renderer[] childs = gameObject.GetComponentsInChildren<Renderer>();
			foreach(Renderer r in childs){
				r.material.SetColor("_ColorTint", Color.black);
			}
		}
	}
	
	public void AddAddon (Bake supply) {
		Inventory.Instance.bakeI.RemoveBake(supply);
		addonID = supply.id;		
		// Both remaining and total shrink, so progress jumps: 600 of 900 seconds left with a
		// 5-minute addon becomes 300 of 600, from 33% to 50%.
		timeRemaining -= (supply.bTime * 60);
		timeTotal -= (supply.bTime * 60);
		MasterAudio.PlaySound("powder");
		if(timeRemaining < 0f){
			timeRemaining = 0;
		}
		SaveProgress();
		bakeStatus.Refresh();
	}

	IEnumerator BakeGoods () {
		ChangeTexture(false);
		SaveProgress();
		// Stage one: report progress every 0.1 seconds until the countdown passes zero or baking
		// stops.
		while(timeRemaining >= 0f && baking){			
			if(timeRemaining >= 0f){
				percent = 1f - (timeRemaining/timeTotal);						
			}else{
				percent = 1f;			
			}			
			// Oven wear as a fraction of the oven's own bTime in minutes, capped at 1.
			float ovenCondition = (ovenTimer/(oven.Bak.bTime * 60));
			if(ovenCondition > 1f){
				ovenCondition = 1;
			}
			bakeStatus.UpdateInfo(ovenCondition, percent, timeRemaining);
			if(saveTimer > 15){
				saveTimer = 0;
				SaveProgress();
			}
			yield return new WaitForSeconds(.1f);
		}
		// Stage two runs only if the countdown ran out, not if baking was switched off.
		if(timeRemaining <= 0f){
			percent = 1f;
			Game.Instance.AddNotification(this);
			MasterAudio.PlaySound("timer");
			ChangeTexture(true);
			UpdateSave();
		}
		// Stage three: with bTime 10, the 600-second bake burns once timeRemaining drops below
		// -300.
		while(timeRemaining + (bake.bTime*60 * .5f) > 0f){
			UpdateSave();	
			yield return new WaitForSeconds(1f);
		}
		BurnEdible();
		// Stage four: the oven catches fire once its wear passes its bTime in minutes; a record
		// loaded with fire 1 skips this wait.
		while(fire != 1){
			UpdateSave();
			if(oven.Bak.bTime*60 < ovenTimer){
				fire = 1;
			}
			yield return new WaitForSeconds(1f);
		}
		BurnOven();
	}

	void UpdateSave () {
		float ovenCondition = (ovenTimer/(oven.Bak.bTime * 60));
		if(ovenCondition > 1f){
			ovenCondition = 1;
		}
		bakeStatus.UpdateInfo(ovenCondition, percent, 0);
		if(saveTimer > 15){
			saveTimer = 0;
			SaveProgress();
		}
	}

	public void ChangeTexture(bool finished){ //true == finished
		Texture t;
		if(finished){
			t = finishedTexture;						
		}else{
			t = BakeGame.Instance.doughTexture;
		}
		Renderer[] renderers = gameObject.GetComponentsInChildren<Renderer>();
		for(int i=1; i< renderers.GetLength(0); i++){
			renderers[i].material.mainTexture = t;
		}		
	}
	
	void BurnEdible () {
		burnt = 1;
		bakeStatus.Burnt(1);
		// burnt is set first because AddSmoke only spawns smoke when it is 1.
		SetColors();
		AddSmoke();
		SaveProgress();
	}	
	
	void BurnOven () {
		bakeStatus.Burnt(0);
		Manager.Instance.UI.eventUI.EnableFire(this, true);
		// AddFire spawns only when fire is 1, which the last stage of BakeGoods sets first.
		AddFire();
		SaveProgress();
	}

	void AddFire () {
		if(fire == 1){
			fireFX = PathologicalGames.PoolManager.Pools["Main"].Spawn("FireFX");
			fireFX.position = oven.transform.position;	
			if(smokeFX != null){
				PathologicalGames.PoolManager.Pools["Main"].Despawn(smokeFX);
				smokeFX = null;
			}	
		}
	}

	void AddSmoke () {
		if(burnt==1 && fireFX == null){
			smokeFX = PathologicalGames.PoolManager.Pools["Main"].Spawn("SmokeFX");			
			smokeFX.position = oven.transform.position;			
		}		
	}

	public int Quantity {
		get {
			return 1;
		}
	}

	public float Percent {
		get {
			return percent;
		}
	}

	/// <summary>
	/// Reports the oven fire flag, not the burnt flag.
	/// </summary>
	public bool IsBurnt {
		get {
			return fire == 1;
		}
	}

	public void SaveProgress () {
		// Field order matches what Init reads; times are truncated to whole seconds.
		ASS.Instance.SetIntArray(Game.Instance.Location + oven.Place.gameObject.name + "_edible", new int[]{bake.id, (int)timeRemaining, (int)timeTotal, addonID, fire, burnt});
		oven.Condition = ovenTimer;
	}
	
	void DestroySelf () {
		Manager.Instance.UI.eventUI.EnableFire(this, false);
		// An empty record makes the next Init at this place start fresh.
		ASS.Instance.SetIntArray(Game.Instance.Location + oven.Place.gameObject.name + "_edible", new int[]{});
		Game.Instance.RemoveNotification(this);
		transform.parent = null;
		// A tray that set the oven on fire takes the oven with it: wear resets, the place removes
		// it, and its bake leaves inventory.
		if(fireFX){
			fireFX.parent = null;
			PathologicalGames.PoolManager.Pools["Main"].Despawn(fireFX);
			
			oven.Condition = 0f;
			oven.Place.RemoveOven();
			
			Inventory.Instance.bakeI.RemoveBake(oven.Bak);
			int firstFire = ASS.Instance.GetInt("FirstFire", 0);
			// The long dialog shows only the first time, counted by FirstFire.
			if(firstFire < 1){		
				MasterAudio.PlaySound("alert");
				Manager.Instance.UI.ShowDialog(gameObject, "Your Oven's On Fire!", 
					"One of your ovens just went up in flames and unfortunately, you won't be able to use it anymore. \nClean and maintain your ovens regularly to prevent this from happening again!", 
					"YesAction");	
				ASS.Instance.SetInt("FirstFire", ++firstFire);
			}else{
				Manager.Instance.UI.ShowMessage("You've just let another oven go up in flames!");
			}		
		}
		if(smokeFX){
			PathologicalGames.PoolManager.Pools["Main"].Despawn(smokeFX);
		}
		KillThis();
	}
	
	void KillThis () {
		if(gameObject != null){
			DestroyImmediate(gameObject);
		}
	}
	
	#endregion
}
