/*
 * Runs a criminal NPC that walks to the shop and, on Enter, either robs the register or sneaks in
 * to shoplift, chosen by sneak. jacked makes Enter start at most one routine. Rob scares in-store
 * customers, moves the camera to the register and takes cash or weed depending on the player's
 * holdings, then leaves. Steal turns on a flag that Update uses to build up stolen grams over
 * time; the coroutine deducts whole grams each second until a click, player proximity or
 * CancelRoutines clears the flag, then settles the result and shows a message.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using dalreno;
using DarkTonic.MasterAudio;
using DG.Tweening;

public class CAI : MonoBehaviour {

    public enum State {Walking, Waiting, Init};
    /// <summary>
    /// Update changes nothing until InitNPC sets Walking.
    /// </summary>
    public State state = State.Init;

    // behaviors
    public int minCash;
    public int minWeed;
    /// <summary>
    /// Grams stolen per second; Awake scales it above XP level 9, so a rate of 2 becomes 2.4 at
    /// level 12 and stays 2 at level 10.
    /// </summary>
    public float stealWeed;
    bool steal;
    public bool sneak;
    public bool jacked;

    // navigation
    public NavMeshAgent nav;
    Transform origin;
    Transform destination;
    Animator anim;

    // player
    Transform player;

    // Stealth info
    float score;
    float totalScore;
    bool runAway;

    void Awake(){
        nav = gameObject.GetComponent<NavMeshAgent>();
        anim = gameObject.GetComponent<Animator>();
        player = GameObject.FindGameObjectWithTag("Player").transform;

        if(Game.Instance.XPLevel > 9){
            stealWeed = stealWeed * (Game.Instance.XPLevel * .1f);
        }
    }

    void Update(){
        switch(state){
            
            case State.Walking:
                
                // Uses a 0.5 speed threshold for stopping and starting.
                if(nav.velocity.magnitude < .5f){
                    state = State.Waiting;
                }

            break;

            case State.Waiting:

                SmoothLookAt(player.position);

                if(nav.velocity.magnitude > .5f){
                    state = State.Walking;
                }

            break;

        }

        // A sneaking thief within 2 units of the player stops stealing.
        if(sneak && Vector3.Distance(player.position, transform.position) < 2f){
            steal = false;
        }

        if(steal){
            score += stealWeed * Time.deltaTime;
            totalScore += stealWeed * Time.deltaTime;
        }

    }

    public void InitNPC(Transform org, Transform dest){
        anim.SetBool("Sneak", sneak);
        origin = org;
        destination = dest;

        // The agent is off while the transform moves to the origin, then on again before
        // SetDestination.
        nav.enabled = false;
        transform.position = org.position;
        nav.enabled = true;
        nav.SetDestination(dest.position);
        state = State.Walking;
    }

    public void SmoothLookAt(Vector3 pos){
        Quaternion rot = Quaternion.LookRotation(pos - transform.position);
        transform.rotation = Quaternion.Slerp(transform.rotation, rot, Time.deltaTime*3);
    }

    IEnumerator Rob(){
        jacked = true;
        LineManager.Instance.OpenDoor();
        yield return new WaitForSeconds(2f);
        Personality[] persons = FindObjectsOfType<Personality>();

        // Only customers inside and not yet leaving get scared.
        foreach(Personality person in persons){
            if(person.ai.instore && !person.ai.left){
                person.Scared();
            }
        }

        Manager.Instance.Cam.GoTo(CameraPresets.Instance.registerCamera);
        Manager.Instance.UI.HideControls();
        yield return new WaitForSeconds(3f);
        MasterAudio.PlaySound("alert");

        // Cash must be strictly above minCash; with 1000 cash, cashToJack starts at 700.
        if(Game.Instance.Cash > minCash){
            int cashToJack = (int)(Game.Instance.Cash * .7f);

            // With 1000 cash and minCash 500, the 700 is capped by a roll from 200 to 499.
            if(Inventory.Instance.merchI.HasSafe){
                // A safe caps the loss at a random amount from 200 up to below minCash, and never
                // more than the 70 percent.
                cashToJack = Mathf.Min(cashToJack, UnityEngine.Random.Range(200, minCash));
                Manager.Instance.UI.ShowDialog(gameObject, "You've Been Jacked!", "The perp only managed to get $" + cashToJack + " from the register. \n That safe just paid for itself!", "OK", null);
                // The current XP level is saved under a key built from the location name.
                ASS.Instance.SetInt(Game.Instance.Location + "Jacked", Game.Instance.XPLevel);
            }else{

                Manager.Instance.UI.ShowDialog(gameObject, "Ouch! You've Been Jacked!", "You've just lost $" + cashToJack + " and it might happen again. Invest in a safe or hire some security to make sure this doesn't happen again!", "OK", null);
                ASS.Instance.SetInt(Game.Instance.Location + "Jacked", Game.Instance.XPLevel);
            }

            Game.Instance.Cash = -cashToJack;
        }else if(Game.Instance.Weed > minWeed){
            // Weed above minWeed is taken: 80 with minWeed 30 loses 50.
            int weedAmount = Game.Instance.Weed - minWeed;

            Game.Instance.Weed = -weedAmount;
            Manager.Instance.UI.ShowDialog(gameObject, "Ouch! You've Been Jacked!", "Since you didn't have enough money saved up the perp just took all your weed! Get some security or keep at least $" + minCash + " in cash just in case this happens again!", "OK", null);
            ASS.Instance.SetInt(Game.Instance.Location + "Jacked", Game.Instance.XPLevel);
        }else{
            Manager.Instance.UI.ShowDialog(gameObject, "You Almost Got Jacked!", "Fortunately you didn't have enough weed or cash in the store and the perp left empty handed. Next time you might not be so lucky unless you invest in some security. ", "OK", null);
        }

        yield return new WaitForSeconds(1f);
        Leave();

    }

    IEnumerator Steal(){

        // The FirstSL count decides whether the long first-time dialogs or a short message is
        // shown.
        int noti = ASS.Instance.GetInt("FirstSL", 0);
        
        if(noti < 1){
            MasterAudio.PlaySound("alert");
            Manager.Instance.UI.ShowDialog(gameObject, "Shoplifter Alert!", "Shoplifters will try to steal your weed stash whenever they get a chance so don't forget to check your front shop from time to time. One of them is about to enter your shop! Kick him out ASAP!", "OK", null);
        }

        steal = true;
        jacked = true;
        LineManager.Instance.OpenDoor();
        yield return new WaitForSeconds(1f);

        // A camera warns the player and turns on the thief indicator.
        if(Inventory.Instance.merchI.HasCam){
            MasterAudio.PlaySound("alert");
            Manager.Instance.UI.ShowMessage("Warning! A known shoplifter has entered your store!");
            Manager.Instance.UI.eventUI.EnableThieves(true);
        }

        while(steal){
            yield return new WaitForSeconds(1f);
            
            // Only whole grams are deducted: a score of 2.7 takes 2 and resets score to 0.
            if(score > 1){
                Game.Instance.Weed = -(int)score;
                score = 0;
            }
        }

        if(Inventory.Instance.merchI.HasTazer){
            Hud3D.Instance.ShowTazer();
            yield return new WaitForSeconds(1f);
            // With a tazer, half the total, truncated, goes to the Weed setter as a positive
            // amount: 9.6 becomes 4.
            totalScore = totalScore / 2;
            Game.Instance.Weed = (int)totalScore;
        }else{
            Hud3D.Instance.ThrowBottle(gameObject.transform.position);
        }

        nav.destination = origin.position;
        anim.SetBool("Sneak", false);
        LineManager.Instance.OpenDoor();
        yield return new WaitForSeconds(1f);

        if(noti < 1){
            MasterAudio.PlaySound("alert");
            Manager.Instance.UI.ShowDialog(gameObject, "Shoplifters In Da House!", "A shoplifter just bounced from your store with " + Mathf.FloorToInt(totalScore) + "g of weed. Get a security camera and you'll be notified evey time shoplifters enter your store or hire security personel to keep them out for good.", "ok", null);
            // Raising the stored count makes later thefts use the short message.
            ASS.Instance.SetInt("FirstSL", ++noti);
        }else{
            MasterAudio.PlaySound("alert");
            Manager.Instance.UI.ShowMessage("A shoplifter just bounced from your store with " + Mathf.FloorToInt(totalScore) + "g of weed.");
        }

        Manager.Instance.UI.eventUI.EnableThieves(false);
    }

    public void Enter(){
        // jacked is also set by CancelRoutines, so a cancelled criminal never restarts.
        if(!jacked){
            if(sneak){
                StartCoroutine("Steal");
            }else{
                StartCoroutine("Rob");
            }
        }
    }

    void Leave(){
        Manager.Instance.UI.ShowControls();
        nav.destination = origin.position;
        LineManager.Instance.OpenDoor();
    }

    /// <summary>
    /// Clears steal so the loop in Steal would end, then stops both routines by name.
    /// </summary>
    public void CancelRoutines(){
        LineManager.Instance.OpenDoor();
        steal = false;
        jacked = true;
        StopCoroutine("Steal");
        StopCoroutine("Rob");
    }

    public void Scared(){
        // Layer 1 weight goes to 0 and the hands-up pose plays as the NPC walks back to its
        // origin.
        anim.SetLayerWeight(1, 0);
        anim.SetBool("Hands", true);
        nav.destination = origin.position;
        LineManager.Instance.OpenDoor();
    }

    public void RunAway(){
        anim.SetBool("Hands", false);
    }
    
    public void YoClick(){
        // A click ends the theft loop, letting Steal go on to the tazer or bottle step.
        if(steal){
            steal = false;
        }
    }

}
