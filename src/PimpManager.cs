/*
 * Saves which pimp level is applied to each pimpable slot and reinitializes the matching Pimpable
 * objects; Start initializes all of them once.
 */
using UnityEngine;
using dalreno;

public class PimpManager : MonoBehaviour 
{
    public Pimpable[] pimpables;
	
	void Start () 
    {
        UpdatePimpables(null);
	}

    public void SetPimpable(Pimp pimp)
    {
        // The key combines location and slot name, so each slot stores one level at a time.
        ASS.Instance.SetInt(Game.Instance.Location + "AP" + pimp.pimpName, pimp.pimpLevel);
		UpdatePimpables(pimp);
    }

    public bool IsUsed(Pimp pimp)
    {
        return ASS.Instance.GetInt(Game.Instance.Location + "AP" + pimp.pimpName, 0) == pimp.pimpLevel;
    }

    private void UpdatePimpables(Pimp pimp)
    {
        foreach(Pimpable p in pimpables)
        {
            // A null pimp reinitializes every pimpable; otherwise only those whose own name or
            // parent name matches are reinitialized.
            if (pimp != null)
            {
                if (pimp.pimpName == p.pimpName || pimp.pimpName == p.parentName)
                {
                    p.Init();
                }
            }
            else
            {
                p.Init();
            }
        }
        Resources.UnloadUnusedAssets();
    }
}
