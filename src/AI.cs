/*
 * Runs one shop customer NPC: a NavMeshAgent walks it from a spawn point toward an exit
 * destination, and EnterShop decides whether it goes to the front of the line, queues in a wait
 * area, or walks on by. Update runs a small state machine that swaps Walking and Waiting on agent
 * speed, turns the NPC toward its target or the player, and counts waitTimer down. WaitRoutine
 * picks the order, registers a notification and reports a missed sale when patience runs out; the
 * Served overloads, JointBuddy, BakedBuddy or a vending machine end the visit instead. InitNPC
 * must run before each reuse, since it calls ResetNpc to clear per-visit flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using dalreno;
using DarkTonic.MasterAudio;

public class AI : MonoBehaviour {

    /// <summary>
    /// Inline is set only by LineActions; Attacking is never assigned in this class.
    /// </summary>
    public enum State {Walking, Waiting, Inline, Attacking};

    public State state;
    public bool hasEntered;
    public bool instore;
    public bool left;
    public bool served;
    public bool vending;
    public WaitArea waitArea;
    /// <summary>
    /// Seconds of patience left, set by WaitRoutine and drained each frame in Waiting and Inline;
    /// it may go negative, and Update reads the overtime.
    /// </summary>
    public float waitTimer;
    public NavMeshAgent nav;
    public Animator anim;
    [HideInInspector]
    public Personality person;
    [HideInInspector]
    public Transform target;
    
    private Transform player;
    /// <summary>
    /// Exit point set by InitNPC; LeaveLine, LeaveRepeat and SendToDest all send the NPC here.
    /// </summary>
    private Vector3 destination;
    private Vector3 randomDirection;
    public Bake[] edibles;
    public int weedQuantity;
    /// <summary>
    /// In the edible branch of DecidePurchase this holds one count per selected edible; in the
    /// location 1 branch it holds two entries, a code set by which machine branch ran (1 hash, 2
    /// dabs, 0 otherwise) and an amount.
    /// </summary>
    public int[] edibleQuantity;
    private VendingMachine vm;

	public bool reset;

    void Awake(){
        nav = gameObject.GetComponent<NavMeshAgent>();
        person = gameObject.GetComponent<Personality>();
        anim = gameObject.GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player").transform;
    }

    void Update(){
    	switch(state){
    		
    		case State.Walking:
    		
	    		// Below 0.1 speed the agent counts as stopped, so the NPC starts waiting and
	    		// facing its target.
	    		if(nav.velocity.magnitude < 0.1f){
	    			state = State.Waiting;
	    		}

    		break;

            case State.Waiting:
                
                // With no helper or vending machine assigned as target, the NPC faces the player.
                if(target == null){
                     SmoothLookAt(player.position);
                }else{
                    SmoothLookAt(target.position);
                }              

                if(nav.velocity.magnitude > 0.1f){  
                    state = State.Walking;
                }

                waitTimer -= Time.deltaTime;

    		break;

            case State.Inline:

                if(target == null){
                     SmoothLookAt(player.position);
                }else{
                    SmoothLookAt(target.position);
                }   

                waitTimer -= Time.deltaTime;

            break;

    	}

        // This runs after the switch, so once the timer passes -1 or the NPC has left, the state
        // is pinned to Walking every frame and the Waiting and Inline turning and countdown no
        // longer run.
        if(waitTimer < -1 || left){
            state = State.Walking;
        }

        if(waitTimer < -10){
            gameObject.transform.position = destination;
        }
    }

    public void InitNPC(Vector3 pos, Vector3 dest){
    	ResetNpc();
        // The agent is off while the transform is moved, so it picks up the new position when
        // re-enabled before SetDestination.
        nav.enabled = false;
        transform.position = pos;
        destination = dest;
        nav.enabled = true;
        nav.SetDestination(dest);

        // Special customers announce their arrival with their own sound.
        if(person.special){
            MasterAudio.PlaySound(person.specialSound);

        }
    }

    public void SendToDest(){
        transform.position = destination;
    }

    public void EnterShop(){
    	
        StartCoroutine("DecideEnter");
    }

    /// <summary>
    /// hasEntered is set whatever the outcome, so a customer refused by Brain or by a full line is
    /// not asked again until ResetNpc. Both accepted paths open the door and start WaitRoutine; all
    /// of this runs before the single yield.
    /// </summary>
    IEnumerator DecideEnter(){

        if(!hasEntered && Brain.Instance.EnterStore(person)){
            
            if(LineManager.Instance.IsLineEmpty(gameObject)){
                GetInLine();
                LineManager.Instance.OpenDoor();
                StartCoroutine("WaitRoutine");
            }else if(LineManager.Instance.CanLineUp(gameObject)){
                waitArea = LineManager.Instance.WaitingArea();
                nav.SetDestination(waitArea.Enter());
                LineManager.Instance.OpenDoor();
                StartCoroutine("WaitRoutine");
            }
        }

        hasEntered = true;
        yield return null;
    }

    public void SmoothLookAt(Vector3 pos){
        Quaternion rot = Quaternion.LookRotation(pos - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime*3);
    }

    public void GetInLine(){
    	nav.SetDestination(LineManager.Instance.frontOfLine.position);
        // InLine fires after 5 seconds whether or not the NPC has reached the front.
        Invoke("InLine", 5.0f);
    }

    public void InLine(){
        // Cancels any still-pending timed call, so a direct call and the timed one don't both
        // schedule LineActions.
        CancelInvoke("InLine");
        Invoke("LineActions", 1.0f);
    } 

    void LineActions(){
        state = State.Inline;
        anim.SetTrigger(person.HelloAnim);

        // With a JointBuddy owned, JointRoutine starts offering sales while the customer stands in
        // line.
        if(Inventory.Instance.merchI.HasJointBuddy){
            StartCoroutine("JointRoutine");
        }
    }

    /// <summary>
    /// Frees the wait-area slot and line place and heads for the exit; left blocks YoClick and pins
    /// Update to Walking. LeaveRepeat reissues the destination 7 seconds later.
    /// </summary>
    public void LeaveLine(){
        StopCoroutine("JointRoutine");

        if(waitArea != null ){
            waitArea.Leave();
        }

        LineManager.Instance.LeaveLine(gameObject);
        nav.SetDestination(destination);
        LineManager.Instance.OpenDoor();
        state = State.Walking;
        left = true;
        Game.Instance.RemoveNotification(this);
        Invoke("LeaveRepeat", 7.0f);
    }

    /// <summary>
    /// First sale attempt after 3 seconds, then a retry every 15 seconds until served; LeaveLine
    /// stops it by name.
    /// </summary>
    IEnumerator JointRoutine(){
        yield return new WaitForSeconds(3f);
        JointBuddy.Instance.JointBuddySale(person);

        while(!served){
           yield return new WaitForSeconds(15f);
           JointBuddy.Instance.JointBuddySale(person);
        }
    }

    public void LeaveRepeat(){
        state = State.Walking;
        nav.SetDestination(destination);
    }

    public void ResetNpc(){
    	state = State.Walking;
        instore = false;
        hasEntered = false;
        left = false;
        served = false;
        vending = false;
        waitTimer = 0;
        // Speed is forced back to 1 for each new visit.
        nav.speed = 1;
        edibles = null;
        weedQuantity = 0;  
    }

    public void YoClick(){
        if(!served && instore && !left){
            Manager.Instance.UI.ShowCustomerUI(person);
        }
    }

    /// <summary>
    /// Reports overtime as 0 for display: a waitTimer of -0.4 reads 0, 12.5 reads 12.5; the setter
    /// writes the raw value.
    /// </summary>
    public float TimeRemaining{
        get{
           if(waitTimer < 0){
                return 0;
           }else{
                return waitTimer;
           }
        }
        set{
            waitTimer = value;
        }
    }

    public void Served(string animString){
        served = true;
        StopCoroutine("WaitRoutine");
        anim.SetTrigger(animString);
        // Leaves one second before the current layer-0 state's clip ends, floored at 0: a 2.5 s
        // clip leaves after 1.5 s, a 0.6 s clip at once.
        float length = anim.GetCurrentAnimatorStateInfo(0).length - 1;

        if(length < 0){
            length = 0;
        }

        Invoke("LeaveLine", length);
   }

   public void Served(){
        served = true;
        // Drops every pending invoke and coroutine on this component before leaving straight away.
        CancelInvoke();
        StopAllCoroutines();
        LeaveLine();
   }

    /// <summary>
    /// Stopping this coroutine, by Served, VendingMachineCheck or a helper's StopAllCoroutines, is
    /// what keeps NoSale from being reported.
    /// </summary>
    IEnumerator WaitRoutine(){

    	instore = true;

        // PROCESS PURCHASE DECISION
        DecidePurchase();
        JointBuddyCheck();
        BakedBuddyCheck();

    	waitTimer = Brain.Instance.WaitTime(person);
        Game.Instance.AddNotification(this);

        // Polls every 0.01 s until Update has drained the timer to 0 or below.
        while(waitTimer > 0){
        	yield return new WaitForSeconds(.01f);
        }
    	
        person.NoSale();
    }

    void DecidePurchase(){
        if(!Brain.Instance.IsBuyWeed()){
            if(Brain.Instance.IsBuyWeed()){
                weedQuantity = Brain.Instance.WeedQuantity(person);
            }

            edibles = Brain.Instance.SelectEdibles();
            edibleQuantity = new int[edibles.Length];
                
            for(int i = 0; i < edibleQuantity.Length; i++){
                // The int upper bound is exclusive, so pieces 8 gives 4 to 8 and pieces 5 gives 2
                // to 5.
                edibleQuantity[i] = Random.Range(edibles[i].pieces/2, edibles[i].pieces + 1);
            }

        }else if(GameSpecific.locationNo == 1){
            edibleQuantity = new int[2];
            
            // A hash machine wins 25 percent of the time; otherwise a dabs machine wins 20
            // percent; otherwise the order is weed.
            if(Inventory.Instance.merchI.HasHashMachine && Random.Range(0f, 1f) < .25f){
                edibleQuantity[0] = 1;
                edibleQuantity[1] = MachineManager.Instance.HashSold;
            }else if(Inventory.Instance.merchI.HasDabsMachine && Random.Range(0f, 1f) < .2f){
                edibleQuantity[0] = 2;
                edibleQuantity[1] = MachineManager.Instance.DabsSold;
            }else{
                edibleQuantity[0] = 0;
                edibleQuantity[1] = Brain.Instance.WeedQuantity(person);
            } 
        }else{
            weedQuantity = Brain.Instance.WeedQuantity(person);
            VendingMachineCheck();
        }
    }

    void JointBuddyCheck(){
        if(Inventory.Instance.merchI.HasJointBuddy){
            target = JointBuddy.Instance.transform;
        }
    }

    void BakedBuddyCheck(){
        if(Inventory.Instance.merchI.HasBakedBuddy){
            BakedBuddy.Instance.Serve(this);
        }
    }

    void VendingMachineCheck(){

        // The first VendingMachine found is cached for later visits.
        if(!vm){
            vm = FindObjectOfType<VendingMachine>();
        }
        
        if(vm){
            // Abandons the pending line step and the patience timer, then walks to the machine's
            // target point and faces the machine.
            CancelInvoke("InLine");
            StopCoroutine("WaitRoutine");
            nav.SetDestination(vm.target.position);
            target = vm.transform;
            vending = true;

        }
    }
}
