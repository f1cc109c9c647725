/*
 * Stacks one money object at safeSpot per 10000 cash, up to 30, adding one every half second and
 * removing extras at once; nothing happens at Quality 0. Removal waits a full step: three stacks
 * at 25000 stay until cash drops under 20000.
 */
using UnityEngine;
using System.Collections.Generic;
using dalreno;

public class MoneyMaker : MonoBehaviour {
	public Transform safeSpot;
	public GameObject money;	

	private List<GameObject> moneyList;
	private bool hasSafe;

	// Use this for initialization
	void Start () {
		Manager.Instance.Money = this;
		moneyList = new List<GameObject>();
		if(PlayerPrefs.GetInt("Quality")==0){
			return;		
		}		
		Invoke("UpdateCash", 5);		
	}
	
	public void UpdateCash () {
		if(PlayerPrefs.GetInt("Quality")==0){return;}
		
		CancelInvoke("UpdateCash");
		int cash = Game.Instance.Cash;
			
		if(cash > moneyList.Count*10000 && moneyList.Count < 30){			
			Transform spot = safeSpot;			
			GameObject m = Instantiate(money, spot.position, Quaternion.Euler(new Vector3(Random.Range(0, 350),Random.Range(0, 350),Random.Range(0, 350)))) as GameObject;
			m.transform.parent = spot;						
			moneyList.Add(m);
			Invoke("UpdateCash", .5f);

		}else if(cash < (moneyList.Count-1)*10000){
			DestroyImmediate(moneyList[moneyList.Count-1]);	
			moneyList.RemoveAt(moneyList.Count-1);
			UpdateCash();		
		}
		
	}
}
