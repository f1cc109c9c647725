/*
 * Grows one plant in a pot. Init either spends the seed and starts fresh, or restores timers,
 * water, supply and infection from the int array stored under the location and place name.
 * GenerateWeed then builds the plant from the seed's prefabs and starts GrowWeed. Update drains
 * time and water together, so growth halts while dry, and GrowWeed turns elapsed time into
 * percent, scales the plant and saves periodically. Early watering builds mold, mites can appear
 * past half growth, and an infected plant that finishes spreads its infection; DestroySelf clears
 * the save and removes the plant.
 */
using UnityEngine;
using System.Collections;
using dalreno;

public class WeedScript:MonoBehaviour
{
	public Seed s;

	private BudScript bud;
	
	private GameObject stem;
	
	private LeafScript[] leaves;

	private PotScript pot;
	
	private float timeRemaining;
	private float timeTotal;
	/// <summary>
	/// Water span in seconds of Update time; a supply with improveWater multiplies it, and a
	/// restored save replaces it.
	/// </summary>
	private float waterCapacity = 60;
	private float waterRemaining;
	
	private int currentHarvest;
	
	/// <summary>
	/// Set by AddWater and cleared after the first dry-out notification, so each dry spell notifies
	/// once.
	/// </summary>
	private bool notify = true;
	
	private bool grow = true;
	
	private WeedStatus weedStatus;

	private Transform miteFX;
	private Transform moldFX;

	/// <summary>
	/// -1 means no supply is recorded; it is kept in save slot 5.
	/// </summary>
	private int supplyID = -1;
	
	private int mites;
	/// <summary>
	/// Mold strikes needed for an outbreak; AddWater adds one strike per early watering.
	/// </summary>
	private int moldMax = 3;
	private int mold;

	private float percent;
	
	private float saveTimer;
	
	private void Update()
	{
		// Both must be positive to count down, so a fresh plant, which has no water yet, waits for
		// AddWater; the last step usually leaves water slightly negative, which GrowWeed's dry
		// test catches.
		if (timeRemaining > 0 && waterRemaining > 0)
		{
			if(timeRemaining > 0)
			timeRemaining -= Time.deltaTime * 1;

			waterRemaining -= Time.deltaTime * 1;

			saveTimer += Time.deltaTime;
		}
	}

	private void OnDisable()
	{
		if(weedStatus)
		{
			// Removes the status widget that Init added to the place.
			weedStatus.DestroyStatus();
		}
	}
	
	public void Init(PotScript p, Seed seed)
	{
		pot = p;

		if(!pot.IsOccupied)
		{
			s = seed;

			gameObject.transform.parent = pot.gameObject.transform;
			gameObject.transform.localPosition = new Vector3(0,0.28f,0);

			weedStatus = pot.Place.AddWeedStatus();
			
			int[] weedInt = ASS.Instance.GetIntArray(Game.Instance.Location + ((pot.Place).name + "_weed"));

			// Fewer than six values, including the empty array DestroySelf writes, means no saved
			// plant: the seed is spent and time starts at wTime × 60 seconds; one in eleven plants
			// above XP level 4 carries mites.
			if(weedInt.GetLength(0) < 6)
			{
				Inventory.Instance.seedI.RemoveSeed(seed);
				weedStatus.UpdateInfo(waterRemaining/waterCapacity, 0,s.wTime*60);
				timeTotal = timeRemaining = s.wTime * 60;

				if(Random.Range(0,11) < 1 && Game.Instance.XPLevel > 4)
				{
					mites = 1;
				}
			}
			else
			{
				timeRemaining = weedInt[1];
				timeTotal = weedInt[2];
				
				// WATER		
				waterRemaining = weedInt[3];
				waterCapacity = weedInt[4];

				// SUPPLY
				supplyID = weedInt[5];

				// firstTime false re-creates only the supply object, since saved timers and
				// capacity already include its bonuses.
				if(supplyID != -1)
				{
					AddSupply(Inventory.Instance.supplyI.GetSupply(supplyID), false);
				}
			}

			// Infection counts exist only in eight-value records, which SaveProgress always
			// writes.
			if(weedInt.GetLength(0)>6)
			{
				mites = weedInt[6];
				mold = weedInt[7];
			}
			
			StartCoroutine("GenerateWeed");
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	IEnumerator GenerateWeed()
	{
		yield return new WaitForSeconds(1f);
		
		GenerateWeedPlant();

		// Saving at once writes a full record, so a reload at this place restores the plant
		// instead of starting anew.
		SaveProgress();
		
		StartCoroutine("GrowWeed");
	}

	private void ScaleStuff()
	{
		stem.transform.localScale = Vector3.one * s.stemHeight * percent;
		bud.UpdateSize(percent);
		for(int x = 0; x < leaves.GetLength(0); x++)
		{
			leaves[x].UpdateSize(percent, 100);
		}
	}
	
	private void GenerateWeedPlant()
	{
		// The stem comes first because buds hang on its child, and colours are set after all parts
		// exist so every child renderer is tinted.
		AttachStem();
		AttachBud();
		AttachExtraBuds();
		AttachLeaves();
		SetColors();

		// percent is still 0 here, so mites only show once GrowWeed passes half growth; mold needs
		// the bud just attached.
		AttachMites();
		AttachMold();

		gameObject.transform.localScale = Vector3.one * 1.1f;
	}
	
	private void AttachStem()
	{
		stem = ((Instantiate( s.stem, transform.position, Quaternion.identity )) as GameObject);
		stem.transform.parent = transform;
		stem.transform.localScale = Vector3.zero;
	
	}
	
	private void AttachBud()
	{
		GameObject _bud = Instantiate(s.bud) as GameObject;
		// Index 0 is the stem's own transform, so [1] is its first child, which the stem prefab
		// must have.
		_bud.transform.parent = stem.GetComponentsInChildren<Transform>()[1];
		_bud.transform.localPosition = new Vector3(0, 0, 0.5f);
		_bud.transform.Rotate(new Vector3(0,Random.Range(0,360),0));

		float bRand = Random.Range(0,360);

		for(int x = 0; x < 6; x++)
		{
			GameObject _leaf = Instantiate(s.leaf) as GameObject;
			_leaf.transform.parent = _bud.transform;
			// Six leaves ring the bud 90° apart from a random start, stepping down from 0.05 to
			// -0.05 in 0.02 steps.
			_leaf.transform.localPosition = new Vector3(0,0.05f-0.02f*x, 0);
			_leaf.transform.Rotate(new Vector3(Random.Range(25, 35), Random.Range(bRand-10, bRand+10),Random.Range(-5,5)));
			_leaf.transform.localScale = Vector3.one * Random.Range(0.25f,0.35f);

			bRand+=90;
		}

		_bud.transform.localScale = Vector3.zero;
		bud = _bud.GetComponent<BudScript>();
		// The bud starts at zero scale; Init receives budDimentions.x for both x and z.
		bud.Init(new Vector3(s.budDimentions.x, s.budDimentions.y, s.budDimentions.x));
	}
	
	private void AttachExtraBuds()
	{
		if(s.budCount > 1 && s.xbud)
		{
			// Integer spacing for budCount - 1 extra buds: 4 buds give 120°, and 8 give 360/7 =
			// 51°.
			int spacing = 360/(s.budCount-1);
			float bRand = Random.Range(0,360);
			for(int x = 1; x < s.budCount; x++)
			{
				GameObject _extrabud = Instantiate(s.xbud) as GameObject;
				_extrabud.transform.parent = stem.GetComponentsInChildren<Transform>()[1];
				_extrabud.transform.localPosition = new Vector3(0, 0, Random.Range(0.25f,0.4f));
				_extrabud.transform.Rotate(new Vector3(45, bRand, 0));

				bRand+=spacing;
				_extrabud.transform.localScale = new Vector3(s.budDimentions.x*0.6f, s.budDimentions.y*Random.Range(0.6f,0.7f), s.budDimentions.x*0.6f);
			}
		}
	}
	
	private void AttachLeaves()
	{
		leaves = new LeafScript[s.leafCount];

		// Leaves climb evenly from 0.05: stemHeight 1 with 5 leaves puts them at 0.05, 0.25, 0.45,
		// 0.65 and 0.85.
		float leafSpacing = s.stemHeight/s.leafCount;

		float bRand = Random.Range(0,360);

		for(int x = 0; x < s.leafCount; x++)
		{
			float leafHeight = 0.05f + x*leafSpacing;
			float ex = 0.75f;
			GameObject _leaf = Instantiate(s.leaf) as GameObject;
			_leaf.transform.parent = gameObject.transform;
			_leaf.transform.localPosition = new Vector3(0,leafHeight, 0);
			_leaf.transform.Rotate(new Vector3(Random.Range(-20, -10), Random.Range(bRand-40, bRand+40),Random.Range(-5,5)));
			_leaf.transform.localScale = Vector3.zero;
			
			LeafScript bl = _leaf.GetComponent<LeafScript>();

			// Above 70% of the stem the shrink factor drops to 0.65: leaf 4 of 5 at 0.85 gets 1 -
			// 0.8 × 0.65 = 0.48 of leafSize, while leaf 3 at 0.65 gets 1 - 0.6 × 0.75 = 0.55.
			if(leafHeight/s.stemHeight > 0.7f)
			{
				ex = 0.65f;
			}

			bl.Init(leafHeight/s.stemHeight, Vector3.one * (1f-(float)x/s.leafCount * ex)*s.leafSize);
			
			leaves[x] = bl;
			
			bRand+=90;
		}
	}
	
	private void SetColors()
	{
		s.weedColor.a = 1;
		Renderer[] allChildRenderers = gameObject.GetComponentsInChildren<Renderer>();
		foreach (Renderer child in allChildRenderers)
		{
			// Reading material gives each renderer its own instance, so the tint leaves shared
			// materials untouched.
			child.material.color = s.weedColor;
		}
	}

	// INFECTION ----------------------

	private void AttachMites()
	{
		// Called on every growth tick; the miteFX check makes the effect spawn only once.
		if(mites > 0 && percent > 0.5f && miteFX == null)
		{
			int miteInt = ASS.Instance.GetInt("FirstMite", 0);
			// The introduction dialog shows for the first three infestations, counted under
			// FirstMite.
			if(miteInt < 3)
			{
				Manager.Instance.UI.ShowDialog(
					gameObject, 
					"Introducing The Spider Mites", 
					"Spider Mites have infested one of your plants! Treat your weed with Mite Spray to prevent them from speading and infecting your other plants.", 
					"YesAction", 
					null
				);
				ASS.Instance.SetInt("FirstMite", ++miteInt);
			}

			miteFX = PathologicalGames.PoolManager.Pools["Main"].Spawn("MitesFX");

			miteFX.transform.position = gameObject.transform.position;

			Game.Instance.AddNotification(this);
			weedStatus.Infected(1);
			Manager.Instance.UI.eventUI.EnableMites(this, true);
		}
		weedStatus.Refresh();
	}

	private void RemoveMites()
	{	
		mites = 0;

		if(miteFX != null)
		{
			PathologicalGames.PoolManager.Pools["Main"].Despawn(miteFX);
			miteFX = null;
		}

		Game.Instance.RemoveNotification(this);
		// The status falls back to the mold state if mold is still at its limit.
		if(mold >= moldMax)
		{
			weedStatus.Infected(0);
		}
		else
		{
			weedStatus.Infected(-1);
		}

		Manager.Instance.UI.eventUI.EnableMites(this, false);

		SaveProgress();
		weedStatus.Refresh();
	}
	
	private void AttachMold()
	{
		// Before the plant is built there is no bud to hold the mold; GenerateWeedPlant attaches it.
		if(mold >= moldMax && bud)
		{
			int moldInt = ASS.Instance.GetInt("FirstMold", 0);
			if(moldInt < 3)
			{
				Manager.Instance.UI.ShowDialog(
					gameObject, 
					"Here Comes The Mold!", 
					"One of your plants is suffering from mold which was caused by excessive watering. Harvesting the weed now will return no yield but prevent the mold from speading and infecting your other plants.", 
					"YesAction", 
					"No"
				);
				ASS.Instance.SetInt("FirstMold", ++moldInt);
			}

			moldFX = PathologicalGames.PoolManager.Pools["Main"].Spawn("MoldFX");
			
			moldFX.parent = bud.transform;
			moldFX.localPosition = Vector3.zero;
			moldFX.localScale = new Vector3(1,1,1);

			Game.Instance.AddNotification(this);
			Manager.Instance.UI.eventUI.EnableMold(this, true);
			weedStatus.Infected(0);
		}
		weedStatus.Refresh();
	}

	public void Infect(int type)
	{
		switch(type)
		{
			case 0:
			// This guard keeps a spread onto an already infected plant from repeating the dialog.
			if(mites < 1)
			{
				mites = 1;
				AttachMites();
				Manager.Instance.UI.ShowDialog(
					gameObject, 
					"Mite Outbreak Alert!",
					"Some of your weeds have been infected by spider mites! Treat the affected plants ASAP before they spread and destroy your whole crop!",
					"YesAction",
					"No"
				);
			}
			break;
			case 1:
			if(mold < moldMax)
			{
				mold = moldMax;
				AttachMold();
				Manager.Instance.UI.ShowDialog(
					gameObject, 
					"Mold Outbreak Alert!",
					"Some of your weeds have been infected by gray mold! Remove the affected plants ASAP before it spreads and destroys your whole crop!",
					"YesAction",
					"No"
				);
			}
			break;
		}
		weedStatus.Refresh();
	}
	
	public void AddSupply(Supply supply, bool firstTime)
	{	
		// Collected before the new item is added, so only earlier supplies are removed when this
		// one improves water.
		Supply[] _supplied = GetComponentsInChildren<Supply>();

		if(supply.improveWater > 0)
		{
			foreach(Supply _s in _supplied)
			{
				DestroyImmediate(_s.gameObject);
			}
		}

		GameObject _supply = Instantiate(supply.supplyItem) as GameObject;
		_supply.transform.parent = gameObject.transform;
		_supply.transform.localPosition = Vector3.zero;

		// Supply id 10 only schedules RemoveMites after two seconds; it records no supplyID and
		// applies no time or water bonus.
		if(supply.id == 10)
		{
			Invoke("RemoveMites", 2f);
			DarkTonic.MasterAudio.MasterAudio.PlaySound("water");
			SaveProgress();
			return;
		}

		if(firstTime)
		{
			supplyID = supply.id;

			// improveTime minutes come off both totals, so 2 gives 120 s and raises percent at
			// once.
			timeRemaining -= supply.improveTime * 60;
			timeTotal -= supply.improveTime * 60;

			if(supply.improveWater > 0)
			{
				// Capacity is multiplied, then AddWater refills to it, which counts a mold strike
				// if the plant is over 30% full.
				waterCapacity = waterCapacity * supply.improveWater;
				AddWater();
			}
			else
			{
				DarkTonic.MasterAudio.MasterAudio.PlaySound("water");
			}

			SaveProgress();
		}

		weedStatus.Refresh();

	}
	
	public void AddWater()
	{
		// Watering above 30% adds a strike: starting from 0, three such waterings reach moldMax,
		// with a warning at the second.
		if(Water > 0.3f && mold < moldMax)
		{
			mold++;
			if(mold == moldMax - 1) 
				Manager.Instance.UI.ShowMessage("Careful! Watering plants too often will lead to a mold outbreak!");

			AttachMold();
		}

		notify = true;
		Game.Instance.RemoveNotification(this);
		waterRemaining = waterCapacity;
		
		Transform wat = PathologicalGames.PoolManager.Pools["Main"].Spawn("WaterFX");
		wat.position = pot.transform.position;
		DarkTonic.MasterAudio.MasterAudio.PlaySound("water");

		SaveProgress();
		weedStatus.Refresh();
	}
	
	IEnumerator GrowWeed()
	{
		while(timeRemaining > 0 && grow)
		{
			// While dry, percent and size freeze and a single notification is raised.
			if(waterRemaining < 0)
			{
				if(notify)
				{
					Game.Instance.AddNotification(this);
					notify = false;
				}
			}
			else
			{
				if(timeRemaining < 0)
				{
					timeRemaining = 0;
				}
				
				// For example, 150 s left of 600 gives 0.75.
				percent = 1-timeRemaining/timeTotal;

				AttachMites();

				ScaleStuff();
				weedStatus.UpdateInfo(Water, percent, timeRemaining);
			}
			// saveTimer advances only while Update counts down, so saves come every 15 s of actual
			// growth.
			if(saveTimer > 15f)
			{
				saveTimer = 0;
				SaveProgress();
			}
			yield return new WaitForSeconds(0.01f);
		}

		if(timeRemaining <= 0)
		{
			timeRemaining = 0;
			percent = 1;


			Game.Instance.AddNotification(this);
			DarkTonic.MasterAudio.MasterAudio.PlaySound("weed");
			ScaleStuff();
			weedStatus.UpdateInfo(waterRemaining/waterCapacity, percent,timeRemaining);
			SaveProgress();
			if(mold >= moldMax || mites > 0)
			{
				AttachMites();

				// The random pick can be this plant, which Infect leaves unchanged apart from a
				// refresh since it is already infected; mold outranks mites.
				WeedScript[] weedscripts = GameObject.FindObjectsOfType<WeedScript>();
				if(weedscripts.GetLength(0) > 1)
				{
					if(mold >= moldMax)
					{
						weedscripts[Random.Range(0,weedscripts.GetLength(0))].Infect(1);
					}
					else
					{
						weedscripts[Random.Range(0,weedscripts.GetLength(0))].Infect(0);
					}
				}
			}
		}
	}

	public int Harvest
	{
		get
		{
			// Any mites or full mold yields 0; otherwise wYield 10, harvestIncrease 1.5 and
			// percent 0.5 give ceil(7.5) = 8.
			if(mold < moldMax && mites == 0)
				return Mathf.CeilToInt(s.wYield * pot.harvestIncrease * percent);
			else
				return 0;
		}
	}

	public float Percent
	{
		get
		{
			return percent;
		}
	}

	public float Water
	{
		get
		{
			float w = waterRemaining/waterCapacity;

			// waterRemaining can dip below zero, so the fraction is clamped.
			if(w < 0)
				w = 0;

			return w;
		}
	}

	public void SaveProgress()
	{
		// Layout read back by Init: seed id, time left, total time, water left, capacity,
		// supplyID, mites, mold; float values are truncated to whole numbers.
		int[] weedMe = new int[8];
		weedMe[0] = s.id;
		
		// PROGRESS -------------------------
		weedMe[1] = (int)timeRemaining;
		weedMe[2] = (int)timeTotal;
		
		// WATER		
		weedMe[3] = (int)waterRemaining;
		weedMe[4] = (int)waterCapacity;
		
		// SUPPLY
		weedMe[5] = supplyID;
		
		// INFECTION
		weedMe[6] = mites;
		weedMe[7] = mold;
		
		ASS.Instance.SetIntArray(Game.Instance.Location + (pot.Place).name + "_weed", weedMe);
	}
	
	public void DestroySelf()
	{
		Manager.Instance.UI.eventUI.EnableMites(this, false);
		Manager.Instance.UI.eventUI.EnableMold(this, false);
		if(moldFX)
		{
			moldFX.parent = null;
			PathologicalGames.PoolManager.Pools["Main"].Despawn(moldFX);
		}
		if(miteFX)
		{
			PathologicalGames.PoolManager.Pools["Main"].Despawn(miteFX);
		}
		DarkTonic.MasterAudio.MasterAudio.PlaySound("chop");

		grow = false;
		// A mite spray still at work would save the plant again into the cleared pot.
		CancelInvoke("RemoveMites");

		Supply[] _supplied = GetComponentsInChildren<Supply>();
		
		foreach(Supply _s in _supplied) 
		{
			DestroyImmediate(_s.gameObject);
		}
		
		// The empty record makes the next Init at this place start a fresh plant.
		ASS.Instance.SetIntArray(Game.Instance.Location + (pot.Place).name + "_weed", new int[0]);
		Game.Instance.RemoveNotification(this);
		
		StopCoroutine("GrowWeed");

		// Detached before the two-second rise and spin, whose completion calls KillThis.
		transform.parent = null;
		
		Transform glint = PathologicalGames.PoolManager.Pools["Main"].Spawn("Glitter");
		glint.position = gameObject.transform.position;
		glint.rotation = Quaternion.Euler(new Vector3(-90, 0, 0));
		PathologicalGames.PoolManager.Pools["Main"].Despawn(glint, 5f);        
		
		LeanTween.moveY(gameObject, transform.position.y  + 0.5f, 2f).setOnComplete(KillThis);
		LeanTween.rotateAround(gameObject, Vector3.up, 360, 2f);
	}
	
	private void KillThis()
	{
		if(gameObject != null)
			DestroyImmediate(gameObject);
	}

	/// <summary>
	/// Named as the yes action in the ShowDialog calls above; it moves the camera to the weed view.
	/// </summary>
	private void YesAction()
	{
		Manager.Instance.Cam.GoTo(CameraPresets.Instance.weedCamera);
	}

}
