/*
 * Spawns customer NPCs on a repeating timer from a level-gated list of prefabs. It pools one
 * instance per prefab name, so later draws reactivate that instance instead of instantiating a new
 * one. Awake builds the Personality list from the customers, and Start's coroutine rebuilds it
 * after appending DLC NPCs when a DlcList exists. Each spawned AI is placed between a random pair
 * of spawn spots. A single special NPC is kept separately, is not pooled, and is walked out rather
 * than destroyed when despawned.
 */
using System.Collections;
using System.Linq;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
	public int baseCustomers;
	public GameObject[] customers;
	public GameObject[] specials;
	public Transform[] spawnSpots;
	public string dlc = string.Empty;
	public int version = 1;
	
	private System.Collections.Generic.Dictionary<string, AI> activeDic;
	private Personality[] persons;
	private GameObject special;
	
	void Awake()
	{
		activeDic = new System.Collections.Generic.Dictionary<string, AI>();
		//order our personalities
		persons = new Personality[customers.GetLength(0)];
		for(int i=0;i<customers.GetLength(0);i++)
		{
			persons[i] = customers[i].GetComponent<Personality>();
		}
	}
	
	void Start()
	{
        StartCoroutine("GetPersons");
	}
	
	IEnumerator GetPersons()
	{
		DlcList dlcList = FindObjectOfType<DlcList>();
		if(dlcList)
		{
			GameObject[] additionalNPCs = dlcList.items;
			//add the dlc npcs to our list
			customers = customers.Concat(additionalNPCs).ToArray();
			//order our personalities
			persons = new Personality[customers.GetLength(0)];
			for(int i=0;i<customers.GetLength(0);i++)
			{
				persons[i] = customers[i].GetComponent<Personality>();
			}
		}
		yield return string.Empty;
	}
	
	public Personality[] Persons
	{
		get{return this.persons;}
	}

	public void SpawnNPC()
	{
		// Clears any pending call, so each SpawnNPC run leaves exactly one scheduled successor,
		// even when called from outside.
		CancelInvoke();
		GameObject go = GetRandomCustomer();
		int tries = 0;
		// Redraws up to 10 times while the pick is already pooled and active. An inactive pooled
		// instance or an unpooled prefab ends the loop.
		while (InDictionary(go) && CheckIfActive(go) && tries < 10) 
		{
			go = GetRandomCustomer();
			tries++;
		}
		// When the last redraw still hits an active customer, this round spawns nothing and just
		// reschedules.
		if(InDictionary(go) && CheckIfActive(go))
		{
			Invoke("SpawnNPC", Brain.Instance.SpawnFrequency);
			return;
		}
		if(InDictionary(go))
		{
			ActivateFromDic(go);
		}
		else
		{
			InstantiateGO(go);
		}
		Invoke("SpawnNPC", Brain.Instance.SpawnFrequency);
	}
	
	private GameObject GetRandomCustomer()
	{
		//update level gating
		int max = Game.Instance.XPLevel + baseCustomers;
		if(max > customers.GetLength(0))
		{
			max = customers.GetLength(0);
		}
		return customers[UnityEngine.Random.Range(0,max)];
	}
	
	private bool InDictionary(GameObject go)
	{
		//make sure dictionary is present
		if(activeDic== null)
		{
			activeDic = new System.Collections.Generic.Dictionary<string, AI>();
		}
		AI ai;
		if(activeDic.TryGetValue (go.name, out ai))
		{
			return true;
		}
		return false;
	}
	
	private bool CheckIfActive(GameObject go)
	{
		AI ai;
		if(activeDic.TryGetValue (go.name, out ai))
		{
			if(ai.gameObject.activeInHierarchy)
			{
				return true;
			}
			return false;
		}
		return false;
	}
	
	private void ActivateFromDic(GameObject go)
	{
		AI ai;
		if(activeDic.TryGetValue (go.name, out ai))
		{
			ai.gameObject.SetActive(true);
			InitNPC(ai);
		}
	}
	
	private void InstantiateGO(GameObject go)
	{
		//Make new customer!
		GameObject newGO = Instantiate (go, spawnSpots[0].position, Quaternion.identity) as GameObject;
		newGO.transform.parent = this.gameObject.transform;
		AI newAi = newGO.GetComponent<AI>();
		// Keyed by prefab name, so each prefab has at most one instance. SpawnNPC checks
		// InDictionary first, which keeps Add from meeting a duplicate key.
		activeDic.Add (go.name, newAi);
		InitNPC(newAi);
	}
	//-------------------------------------------
	// Specialz
	//-------------------------------------------
	public void SpawnSpecial()
	{
		// Only one special exists at a time; a new one is drawn when none has been spawned or the
		// last one was deactivated.
		if(special == null || !special.activeInHierarchy)
		{
			//spawn a special
			special = Instantiate(specials[UnityEngine.Random.Range(0, specials.GetLength(0))], spawnSpots[0].position, Quaternion.identity) as GameObject;
			AI ai = special.GetComponent<AI>();
			InitNPC(ai);
		}
	}
	
	public void DespawnSpecial()
	{
		if(special != null && special.activeInHierarchy == true)
		{
			//despawn a special
			Manager.Instance.UI.HideCustomerUI();
			LeanTween.scale(special,Vector3.zero,1.5f).setEase(LeanTweenType.easeInBack).setOnComplete(DestroySpecial);
		}
	
	}
	
	/// <summary>
	/// Runs after the shrink tween and sends the special out of line toward its destination, rather
	/// than destroying the object.
	/// </summary>
	private void DestroySpecial()
	{
		AI ai = special.GetComponent<AI>();
		ai.hasEntered = true;
		ai.LeaveLine();
		ai.SendToDest();
	}

	private void InitNPC(AI ai)
	{
		// Spawn spots are used as pairs (0,1), (2,3) and so on, entering at one spot of the pair
		// and heading to the other in random order. With 5 spots, spots is 2, selected is 0 or 2,
		// and spot 4 is never chosen.
		int spots = spawnSpots.GetLength(0)/2;
		int selected = UnityEngine.Random.Range(0, spots)*2;
		if(UnityEngine.Random.Range(0,2)==0)
		{
			ai.InitNPC(spawnSpots[0+selected].position, spawnSpots[1+selected].position);
		}
		else
		{
			ai.InitNPC(spawnSpots[1+selected].position, spawnSpots[0+selected].position);
		}
	}

}
