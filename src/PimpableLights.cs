/*
 * Recolours each assigned light from the saved upgrade level of its parent: level 0 keeps the
 * scene colour, and level n uses lightColors[n-1].
 */
using UnityEngine;

using dalreno;

public class PimpableLights : Pimpable
{
    public Light[] lights;
    public Color[] lightColors;

    public override void Init() {
			base.Init();
			foreach (Light l in lights) {
				int clvl = ASS.Instance.GetInt(Game.Instance.Location + "AP" + parentName, 0) - 1;
				if (clvl > -1) {
					l.color = lightColors[clvl];
				}
			}
    }
}
