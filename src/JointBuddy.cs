/*
 * A singleton helper that sells a customer's whole order on the spot. When enabled it starts the
 * bored loop and at once tries a sale for every NPC already standing in line; AI.JointRoutine
 * offers later customers through JointBuddySale. A sale needs Game.HasEnoughProduct for the
 * customer's edibleQuantity. Bored animations pick Bored1 to Bored5 every 10 to 19 seconds.
 */
using UnityEngine;
using dalreno;

public class JointBuddy : Singleton<JointBuddy> {

	Animator anim;

    void Awake(){
       anim = gameObject.GetComponent<Animator>();
    }

	void OnEnable(){
		Invoke("RandomBored", 2.0f);
        //Check all npc's to see if they are in line still
        GameObject[] npcs = LineManager.Instance.npcList.ToArray();

        foreach(GameObject npc in npcs){
            AI ai = npc.GetComponent<AI>();

            if(ai.state == AI.State.Inline){
                JointBuddySale(ai.person);
            }
        }
     }

	void OnDisable(){
		CancelInvoke("RandomBored");
	}
	
	public void RandomBored(){
		CancelInvoke("RandomBored");
	    anim.SetTrigger("Bored" + UnityEngine.Random.Range(1, 6));
	    Invoke("RandomBored", UnityEngine.Random.Range(10, 20));
	}

    public void JointBuddySale(Personality person){
        int[] edibles = person.ai.edibleQuantity;

        if(!person.ai.served){

            // An out-of-stock order leaves the customer's coroutines running, so JointRoutine
            // retries 15 seconds later.
            if(Game.Instance.HasEnoughProduct(edibles)){
                int salePrice = Brain.Instance.WeedPrice(person, edibles); 
                Brain.Instance.PurchaseProduct(person, edibles);
                RandomBored();

                if(person.Steal){
                    person.Stolen(); 
                }else{
                    Game.Instance.EarnCash(salePrice);
                    person.Sale();
                    DarkTonic.MasterAudio.MasterAudio.PlaySound("sell");
                }
                
                person.ai.StopAllCoroutines();
            }
        }else{
            // An already served customer just has its coroutines stopped, ending JointRoutine's
            // retries.
            person.ai.StopAllCoroutines();
        }
        
    }
}
