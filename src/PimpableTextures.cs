/*
 * Swaps the main texture of every listed renderer for one loaded by location number, saved upgrade
 * level and pimpName; with dontChangeBase set, level 0 keeps the existing texture.
 */
using UnityEngine;

using dalreno;

public class PimpableTextures : Pimpable
{
    public Renderer[] renderers;
	public bool dontChangeBase = false;
	    public override void Init()
    {
			base.Init();
			int clvl = ASS.Instance.GetInt(Game.Instance.Location + "AP" + parentName, 0);
			if (!dontChangeBase || clvl > 0) {
				Texture tex = Resources.Load("Level" + GameSpecific.locationNo + "/lvl" + clvl + "/" + pimpName) as Texture;
				foreach (Renderer r in renderers) {
					r.material.mainTexture = tex;
				}
			}
		
    }
}
