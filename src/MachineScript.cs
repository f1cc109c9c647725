/*
 * Runs a machine that turns weed into Hash or Dabs over time, keeping its job in a three-int
 * record of remaining seconds, total seconds and output, keyed by location and type. Awake loads
 * the record, Start resumes a job whose output is above zero, and Update counts down. MakeShit
 * reports progress, saves every 15 seconds and notifies at the end. StopJob pays out a finished
 * job, then zeroes and saves the record.
 */
using UnityEngine;
using System.Collections;
using dalreno;
using DarkTonic.MasterAudio;

public class MachineScript : MonoBehaviour {

	public MachineManager.Type type;
	public int ratio;
	public int baseTime;
	public GameObject statusUI;
	public GameObject uiAnchor;
	public GameObject statsAnchor;
	public GameObject[] interactive;
	
	private float timeRemaining; //in seconds

	//Time Total == Time Elapsed because we want it 100% complete at 0 time remaining
	private int timeTotal;
	private int quantity;

	private WeedStatus shitStatus;

	private float percent;
	private float saveTimer;


	// Use this for initialization
	void Awake () {
		int[] machine = ASS.Instance.GetIntArray(GameSpecific.location + "Machine_" + type.ToString(), 0, 3);
		timeRemaining = machine[0];
		timeTotal = machine[1];
		quantity = machine[2];
		// Moving parts stay hidden until a job starts.
		RemoveAnimation();
	}
	
	void Start () {
		if(IsWorking){
			Init();
		}
	}
	
	void OnEnable () {
		MachineManager.Instance.EnableHashDabs();
	}

	// Update is called once per frame
	void Update () {
		// The last frame can push the time slightly below zero; MakeShit sets it back to exactly
		// zero.
		if(timeRemaining > 0f){
			timeRemaining -= Time.deltaTime;
			saveTimer += Time.deltaTime;
		}
	}

	#region Public Methods
	public bool IsWorking {
		get {
			return quantity>0;
		}
	}

	public bool IsFinished {
		get {
			return timeRemaining <= 0f;
		}
	}
	#endregion

	#region Private Methods
	void Init () {
		AddStatus();
		StartCoroutine("MakeShit");
	}

	void AddStatus () {
		GameObject statusUIObject = Instantiate(statusUI) as GameObject;
		statusUIObject.transform.SetParent(Manager.Instance.UI.liveUI.transform, true);
		shitStatus = statusUIObject.GetComponent<WeedStatus>();
		shitStatus.AssignTo(statsAnchor);
	}

	void RemoveStatus () {
		if(shitStatus != null){
			DestroyObject(shitStatus.gameObject);
		}
		shitStatus = null;
	}

	#endregion

	public void AddWeed (int quantity) {
		// Output is the input times ratio over ten, rounded up: 25 units at ratio 3 gives 7.5, so
		// 8.
		this.quantity = Mathf.CeilToInt(quantity * ratio / 10f);
		// Integer math left to right on the input amount: 25 units with baseTime 4 gives 100/10 =
		// 10, times 30 = 300 seconds.
		timeTotal = quantity * baseTime/10 * 30;
		timeRemaining = timeTotal;
		// Saved before starting so a reload resumes this job.
		Save();
		Init();
		MasterAudio.PlaySound("beep");
	}

	public void AddSupply (Supply supply) {
		// At zero the coroutine finishes on its next check.
		timeRemaining -= (supply.improveTime * 60);
		if(timeRemaining < 0f){
			timeRemaining = 0;
		}
		MasterAudio.PlaySound("spray");
	}

	public void StopJob () {
		StopCoroutine("MakeShit");
		// Only a finished job pays out; either way the record is zeroed, so IsWorking turns false.
		if(IsFinished){
			AddToInventory();
			//well let's celebrate!
			Transform p = PathologicalGames.PoolManager.Pools["Main"].Spawn("Glitter");
			p.position = gameObject.transform.position;
			p.rotation = Quaternion.Euler(new Vector3(-90,0,0));
			PathologicalGames.PoolManager.Pools["Main"].Despawn(p, 5f);
		}		
		Game.Instance.RemoveNotification(this);
		RemoveStatus();
		RemoveAnimation();
		timeTotal = 0;
		timeRemaining = 0;
		quantity = 0;
		Save();
	}

	void AddToInventory () {
		switch(type){
		case MachineManager.Type.Hash:
			// The Hash and Dabs setters take a change, so the output adds to the stored amount.
			Game.Instance.Hash = quantity;
			break;		
		case MachineManager.Type.Dabs:				
			Game.Instance.Dabs = quantity;
			break;		
		}
	}

	void Save () {
		ASS.Instance.SetIntArray(GameSpecific.location + "Machine_" + type.ToString(), new int[]{(int)timeRemaining, timeTotal, quantity});
	}

	#region Notification click
	public void YoClick () {
		MasterAudio.PlaySound("click");
		// Opens the menu for the machine's state: empty, working or finished.
		if(IsWorking){
			if(IsFinished){
				Manager.Instance.UI.hashMenu.InitFinishedMenu(this);
			}else{
				Manager.Instance.UI.hashMenu.InitWorkingMenu(this);
			}
		}else{
			Manager.Instance.UI.hashMenu.InitEmptyMenu(this);
		}
	}
	#endregion

	IEnumerator MakeShit () {
		AddAnimation();		
		while(timeRemaining > 0f){
			if(timeRemaining < 0f){
				timeRemaining = 0;
			}
			percent = 1f - (timeRemaining/timeTotal);
			UpdateAnimation(percent);
			// The first value is the fraction still to go.
			shitStatus.UpdateInfo(1f - percent, percent, timeRemaining);
			if(saveTimer > 15){
				saveTimer = 0;
				Save();
			}
			UpdateAnimation(percent);
			yield return new WaitForSeconds(.1f);
		}	
		if(timeRemaining <= 0f){
			MasterAudio.PlaySound("timer");
			
			timeRemaining = 0;
			percent = 1f;
			Game.Instance.AddNotification(this);
			UpdateAnimation(percent);
			StopAnimation();
			shitStatus.UpdateInfo(1f - percent, percent, timeRemaining);			
			Save();
		}
	}

	#region Animation
	void AddAnimation () {
		switch(type){
		case MachineManager.Type.Hash:				
			interactive[0].SetActive(true);
			// Hash spins two parts without end until StopAnimation cancels them.
			LeanTween.rotateAround(interactive[0], Vector3.up, interactive[0].transform.rotation.y + 360f, 10f).setRepeat(-1);
			LeanTween.rotateAround(interactive[1], Vector3.up, interactive[1].transform.rotation.y + 360f, 5f).setRepeat(-1);
			break;		
		case MachineManager.Type.Dabs:
			interactive[0].SetActive(true);
			interactive[1].SetActive(true);
			interactive[2].SetActive(true);
			break;		
		}
	}

	void UpdateAnimation (float percent) {
		switch(type){
		case MachineManager.Type.Hash:	
			break;		
		case MachineManager.Type.Dabs:		
			interactive[2].transform.localScale = Vector3.one * percent * -1f;
			break;		
		}
	}

	void StopAnimation () {		
		switch(type){
		case MachineManager.Type.Hash:	
			LeanTween.cancel(interactive[0]);
			LeanTween.cancel(interactive[1]);
			break;		
		case MachineManager.Type.Dabs:		
			// Dabs hides only part 1 at the end; parts 0 and 2 stay until RemoveAnimation.
			interactive[1].SetActive(false);
			break;		
		}
	}

	void RemoveAnimation () {
		// Tweens are cancelled before the parts are hidden.
		StopAnimation();		
		switch(type){
		case MachineManager.Type.Hash:				
			interactive[0].SetActive(false);
			break;		
		case MachineManager.Type.Dabs:		
			interactive[0].SetActive(false);
			interactive[1].SetActive(false);
			interactive[2].SetActive(false);			
			// Resets the scale UpdateAnimation changed.
			interactive[2].transform.localScale = Vector3.zero;
			break;		
		}
	}
	#endregion
}
