/*
 * A singleton helper that serves one customer at a time, only when their whole order of weed and
 * edibles is in stock. While enabled and idle, FindCustomer scans the line every 10 seconds, and
 * AI.WaitRoutine also offers each new customer through Serve. An assigned customer has its own
 * invokes and coroutines stopped and walks to destination; touching the trigger starts a 3 second
 * delay before BakedBuddySale charges stock, pays, clears currentCustomer and resumes the search.
 * Idle bored animations pick Bored1 to Bored5 every 10 to 19 seconds.
 */
using UnityEngine;
using System.Collections;
using dalreno;
using DarkTonic.MasterAudio;

public class BakedBuddy : Singleton<BakedBuddy>{

	Animator anim;
	AI currentCustomer;
	public Transform destination;

    void Awake(){
       anim = gameObject.GetComponent<Animator>();
    }

	void OnEnable(){
		Invoke("RandomBored", 2.0f);
		StartCoroutine("FindCustomer");
     }

     IEnumerator FindCustomer(){
        while(currentCustomer == null){
            GameObject[] npcs = LineManager.Instance.npcList.ToArray();

            foreach(GameObject npc in npcs){
                AI ai = npc.GetComponent<AI>();
                // ServableCustomer has already assigned the match, so the scan stops here.
                if(ServableCustomer(ai)) break;
            }

            yield return new WaitForSeconds(10f);

        }
     }

	void OnDisable(){
		CancelInvoke("RandomBored");
	}
	
	public void RandomBored(){
		// Cancels the pending call first so calls from sales don't stack a second timer.
		CancelInvoke("RandomBored");
	    anim.SetTrigger("Bored" + UnityEngine.Random.Range(1, 6));
	    Invoke("RandomBored", UnityEngine.Random.Range(10, 20));
	}

    public bool Serve(AI ai){
        // Accepts a customer only while no one is assigned.
        if(currentCustomer == null){
            return ServableCustomer(ai);
        }
        return false;
    }

    bool ServableCustomer(AI ai){
        // Needs an unserved customer with at least one edible; orders with null edibles never
        // qualify here.
        if(!ai.served && ai.edibles != null && ai.edibles.Length > 0){

            if(ai.weedQuantity > Game.Instance.Weed){
                return false;
            }

            for(int i = 0; i < ai.edibles.Length; i++){
                // Every edible must be in stock: wanting 3 with 2 left rejects the customer.
                if(ai.edibleQuantity[i] > ai.edibles[i].EQuantity){
                    return false;
                }
            }
            AssignCustomer(ai);
            return true;
        }
        return false;
    }

    /// <summary>
    /// The same stock check, repeated at sale time because stock can change during the walk and the
    /// 3 second delay.
    /// </summary>
    bool IsEnoughEdibles(AI ai){
         for(int i = 0; i < ai.edibles.Length; i++){
            
            if(ai.edibleQuantity[i] > ai.edibles[i].EQuantity){
                return false;
            }
        }
        return true;
    }

    void AssignCustomer(AI ai){
        // Ends FindCustomer; on the customer, it drops pending invokes and ends WaitRoutine, so no
        // missed sale is reported while it walks over.
        StopAllCoroutines();
        currentCustomer = ai;
        ai.CancelInvoke();
        ai.StopAllCoroutines();
        ai.target = transform;
        ai.nav.SetDestination(destination.position);
    }

    void OnTriggerEnter(Collider other){
        if(other.tag == "NPC"){
            AI ai = other.gameObject.GetComponent<AI>();
            // Only the assigned customer is greeted; other NPCs pass through the trigger.
            if(ai != null && ai == currentCustomer){
                ai.anim.SetTrigger(currentCustomer.person.HelloAnim);
                Invoke("BakedBuddySale", 3f);
            }
        }
    }

    public void BakedBuddySale(){
        if(currentCustomer != null){
            Personality person = currentCustomer.person;

            if(!person.ai.served){
                // The weed amount is asked of Brain again at sale time.
                int weedQuantity = Brain.Instance.WeedQuantity(person);
                int salePrice = 0;

                if(weedQuantity <= Game.Instance.Weed && IsEnoughEdibles(person.ai)){
                    // Assigning a negative value here is used to subtract.
                    Game.Instance.Weed = -weedQuantity;
                    salePrice += Brain.Instance.WeedPrice(person); 

                    for(int i = 0; i < currentCustomer.edibles.Length; i++){
                        Bake edible = currentCustomer.edibles[i];
                        int quantity = currentCustomer.edibleQuantity[i];
                        // With a weed price of 40 and one edible at bProfit 5 times 3, the sale
                        // comes to 55.
                        salePrice += (edible.bProfit * quantity);
                        edible.EQuantity = -quantity;
                    }

                    RandomBored();
                    
                    // A stealing customer leaves without paying, though stock has already been
                    // taken.
                    if(person.Steal){
                        person.Stolen();  
                    }else{
                        Game.Instance.EarnCash(salePrice);
                        person.Sale();
                        MasterAudio.PlaySound("sell");
                    }
                    
                    person.ai.StopAllCoroutines();
                }else{
                    person.NoSale();
                }
            }
            // Cleared whether the sale went through or not, so the helper becomes free again.
            currentCustomer = null;
        }

        // The search restarts only while the object is active in the hierarchy.
        if(gameObject.activeInHierarchy){
            StartCoroutine("FindCustomer");
        }
    }
}
