/*
 * Adds or removes single pimp items by delegating to each item's own inventory methods.
 */
using UnityEngine;
using System.Collections;

public class PimpList : MonoBehaviour 
{
    public Pimp[] pimps;

    private Hashtable pimpHash;

    void Awake()
    {
        pimpHash = new Hashtable();
    }

    public void AddPimp(Pimp pimp)
    {
        pimp.AddToInventory();
    }
    public void RemovePimp(Pimp pimp)
    {
        pimp.RemoveFromInventory();
    }
}
