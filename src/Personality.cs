/*
 * Holds one customer's identity and saved mood values, builds their randomized order sentence, and
 * applies sale, refusal, theft and fright outcomes. Values load in Awake from ASS under Location
 * plus "NPC_" plus id, falling back to PlayerPrefs and random defaults; outcomes change them
 * through additive setters and save one second later.
 */
using UnityEngine;
using System.Collections;
using dalreno;

[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(FootIK))]
[RequireComponent(typeof(MovementController))]
[RequireComponent(typeof(NavMeshAgent))]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(AI))]
public class Personality : MonoBehaviour {

	public int id;
	public string customersName;
	public string customersHandle;
	public string customersSex;
	public int customersAge;
	public string customersCondition;
	public bool special;
	public string specialSound;

	private int customersSatisfaction = -1;
	private int customersLoyalty;
	private int customerRejected;
	
	private int baseWeedPrice;
	private int baseWeedQuantity;

	private Animator anim;
	
	public AI ai;
	
	void Awake(){
		ai = gameObject.GetComponent<AI>();
		anim = gameObject.GetComponent<Animator>();
		GetData();
	}

	void GetData(){
		// Empty means nothing saved; otherwise the order is satisfaction, loyalty, rejections,
		// price, quantity, as SaveData writes.
		int[] ints = ASS.Instance.GetIntArray(Game.Instance.Location + "NPC_" + id);
		if(ints.GetLength(0) == 0){
			customersSatisfaction = PlayerPrefs.GetInt("NPCS_" + id, Random.Range(10,30));
			customersLoyalty = PlayerPrefs.GetInt("NPCL_" + id, 0);
			customerRejected = PlayerPrefs.GetInt("NPCR_" + id, 0);
			baseWeedPrice = PlayerPrefs.GetInt("NPCW_" + id, 0);
			baseWeedQuantity = PlayerPrefs.GetInt("NPCQ_" + id, 0);
			if(baseWeedPrice == 0){
				// Zero means unset, so a level-scaled random value is drawn with an exclusive top:
				// at XPLevel 25, price is 11 to 14 and quantity 10 or 11.
				int mod = Mathf.CeilToInt(Game.Instance.XPLevel * 0.1f);
				baseWeedPrice = Random.Range(8 + mod,12 + mod);
			}
			if(baseWeedQuantity == 0){
				int mod = Mathf.FloorToInt(Game.Instance.XPLevel * 0.3f);
				baseWeedQuantity = Random.Range(3 + mod, 5 + mod);
			}
		} else {
			customersSatisfaction = ints[0];
			customersLoyalty = ints[1];
			customerRejected = ints[2];
			baseWeedPrice = ints[3];
			baseWeedQuantity = ints[4];
		}
	}
	
	void SaveData(){
		ASS.Instance.SetIntArray(Game.Instance.Location + "NPC_" + id,new int[]{customersSatisfaction,customersLoyalty,customerRejected,baseWeedPrice,baseWeedQuantity});
	}
	
	public int Satisfaction{
		get{if(customersSatisfaction == -1){GetData();};return customersSatisfaction;}
		// Assigning adds the value, then clamps to 0..100: 95 plus 10 gives 100.
		set{customersSatisfaction += value; if(customersSatisfaction > 100){ customersSatisfaction = 100; }else if(customersSatisfaction < 0){ customersSatisfaction = 0; } }
	}
	
	public int BasePrice{
		get{return baseWeedPrice;}
	}
	
	public int BaseQuantity{
		get{return baseWeedQuantity;}
	}
	
	public int Rejection{
		get{return customerRejected;}
		set{customerRejected += value;}
	}
	
	public int Loyalty{
		get{return customersLoyalty;}
		// Also additive, clamped only at 100 from above; Rejection has no clamp.
		set{customersLoyalty += value; if(customersLoyalty > 100){ customersLoyalty = 100; } }
	}

	public bool Steal{
		get{
			// Needs zero satisfaction, over five rejections, then a 20% roll.
			if(Satisfaction == 0 && Rejection > 5 && Random.Range(0f,1f) < 0.2f){
				return true;
			}
			return false;
		}
	}
	
	public string LoyaltyWord{
		get{
			// 20-point bands; only the 100 ceiling reaches the last label.
			int l = Loyalty;
			if(l < 20){
				return "Just Browsing";
			} else if(l < 40){
				return "Casual Customer";
			} else if(l < 60){
				return "A Regular";
			} else if(l < 80){
				return "Facebook Friend";
			} else if(l < 100){
				return "VIP";
			} else {
				return "Fully Baked";
			}
		}
	}
	
	int quantity;
	int productType;
	
	public string Dialogue(int[] product){
		productType = product[0];
		quantity = product[1];
		return Dialogue();
	}
	
	public string Dialogue(){
		// Zero asks Brain for a quantity; a nonzero one is reused on later calls.
		if(quantity == 0){
			quantity = Brain.Instance.WeedQuantity(this);
		}
		string greeting;
		if(customersHandle == string.Empty){
			// Without a handle, the first space-separated word of the name is used.
			greeting = customersName.Split(" "[0])[0] + ": ";
		} else {
			greeting = customersHandle + ": ";
		}
		if(customersSex == "M"){
			string[] g = new string[] {"Sup","Yo","What's happening","Wake and bake","Duuuudee","Hey man","Hey brah","How's tricks","How's it hanging","What up"};
			greeting += g[Random.Range(0,g.GetLength(0))];
		} else {
			string[] g = new string[] {"Hi there","Hi sweetie","Hey","Hello","A-yo","What's up","Ola","Ciao"};
			greeting += g[Random.Range(0,g.GetLength(0))];
		}
		
		string[] prefix = new string[] {"I need","I'm looking for","can you hook me up with","help me out with","I'm looking for","can I get","are you holdin'",
			"I'll take","I'll have","shut up and take my money for","my doctor says I need","is this where I can get","where can I find","I heard you can provide"};

		greeting += ", " + prefix[Random.Range(0,prefix.GetLength(0))];
		
		greeting += " " + QuantityWord(quantity);

		string[] word = new string[] {"Weed","sweet Mary Jane","Reefer","Reggie","Ganja","Grass","Dank","Green","Haze","Good Stuff","Swag","Pot",
			"Marijuana","Medicine","Medical Marijuana","Cannabis","Kush","Loco","Puff","Bud","Sticky Icky","Sweet Lucy","Astro Turf","Broccoli","Bo-Bo","Aunt Mary"};
		
		// Types other than 0, 1 and 2 add no product word.
		switch(productType){
		case(0):
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				greeting += " cannabis";
			} else {
				greeting += " " + word[Random.Range(0,word.GetLength(0))];
			}
			break;
		case(1):
			greeting += " Hash";
			break;
		case(2):
			greeting += " Dabs";
			break;
		}
		
		return greeting + ".";
	}
	
	string QuantityWord(int q){
		// Checked in order; unmatched values such as 10 or 30 give "some".
		if(q < 5){
			return "an eighth of";
		}
		if(q == 7){
			return "a quarter of";
		}
		if(q == 14){
			return "half an O of";
		}
		if(q > 26 && q < 30)
		{
			return "an ounce of";
		}
		if(q > 50 && q < 60)
		{
			return "two ounces of";
		}
		if(q > 100 && q < 120)
		{
			return "a quarter pounder of";
		}
		if(q > 200 & q < 250)
		{
			return "a halp pounder of";
		}
		if(q > 400){
			return "a brick of";
		} else {
			return "some";
		}
	}
	
	public void NoSale(){
		// Brain's delta is added; rejections rise by one and loyalty drops by one.
		Satisfaction = Brain.Instance.DecreaseSatisfaction(this);
		Rejection = 1;
		Loyalty = -1;
		ai.Served(NoSaleAnim);
		Manager.Instance.Stats.Rejected = 1;
		Invoke("SaveData",1.0f);
	}
	
	public void Sale(){
		Satisfaction = Brain.Instance.IncreaseSatisfaction(this);
		Loyalty = 1;
		ai.Served(SaleAnim);
		Manager.Instance.Stats.Served = 1;
		Invoke("SaveData",1.0f);
	}
	
	public void Stolen(){
		Satisfaction = Brain.Instance.IncreaseSatisfaction(this);
		// Adding each value's negation zeroes it: rejections 6 plus -6 gives 0.
		Rejection = -Rejection;
		Loyalty = -Loyalty;
		ai.nav.speed = 2.0f;
		ai.Served();
		StartCoroutine("StealRoutine");
		Invoke("SaveData",1.0f);
	}
	
	public void Scared(){
		ai.nav.speed = 2.0f;
		ai.Served();
	}
	
	/// <summary>
	/// After 3.5 seconds, the first three thefts, counted under FirstSteal, show a dialog; later
	/// ones show two messages two seconds apart.
	/// </summary>
	IEnumerator StealRoutine(){
		
		yield return new WaitForSeconds(3.5f);
		DarkTonic.MasterAudio.MasterAudio.PlaySound("alert");
		int noti = ASS.Instance.GetInt("FirstSteal",0);
		if(noti < 3){
			Manager.Instance.UI.ShowDialog(gameObject, "You Didn't Get Paid!", "Frustrated customers are more likely to grab the stash and dash without paying. " +
				"Improve your customer satisfaction and try to keep the rejections to a minimum or this will become a regular occurence.", "Yes", null);
			ASS.Instance.SetInt("FirstSteal",++noti);
		} else {
			Manager.Instance.UI.ShowMessage(customersName.Split(" "[0])[0] + " left without paying!");
			yield return new WaitForSeconds(2.0f);
			Manager.Instance.UI.ShowMessage("Improve your customers' satisfaction!");
		}
	}
	
	public void Sample(int value){
		// Adds value times 60: 2 adds 120.
		ai.TimeRemaining += value * 60;
	}
	
	public string SaleAnim{
		get{
			if(customersSex == "M"){
				return "Happy" + Random.Range(1,6);
			}
			return "Happy" + Random.Range(1,7);
		}
	}
	
	public string NoSaleAnim{
		get{
			// Sad4 to Sad6 only when rejections are 5 or more and satisfaction 30 or less.
			if(Rejection < 5  || Satisfaction > 30){
				return "Sad" + Random.Range(0,4);
			} else {
				return "Sad" + Random.Range(4,7);
			}
		}
	}
	
	public string HelloAnim{
		get{
			return "Hello" + Random.Range(1,2);
		}
	}

	public void Migrate(string loc){
		// Copies this customer's record for loc into ASS under the same key; the overload reads it
		// from an ASS2 instead.
		ASS.Instance.SetIntArray(loc + "NPC_" + id, PlayerPrefsX.GetIntArray(loc + "NPC_" + id));
	}

	public void Migrate(string loc, ASS2 ass){
		ASS.Instance.SetIntArray(loc + "NPC_" + id, ass.GetIntArray(loc + "NPC_" + id));
	}
}
