/*
 * Offers one amount of weed to feed into a hash machine and shows the hash it would give back.
 */
using dalreno;
using UnityEngine;
using UnityEngine.UI;

public class HashItem : MonoBehaviour
{
	public Text weed;
	public Text hash;
	public Image button;
	
	MachineScript machine;
	int need;
	bool clicked;
	
	public void Init(int n, MachineScript m)
	{
		machine = m;
		need = n;
		
		weed.text = n.ToString();
		// Uses integer division, so 25 weed at ratio 4 shows 100 / 10 = 10, and any remainder is
		// dropped.
		hash.text = (n * m.ratio / 10).ToString();;
	}
	
	public void OnClick()
	{
		// The flag makes this run only once, so repeated clicks can't add weed twice.
		if(!clicked)
		{
			clicked = true;
			machine.AddWeed(need);
			// Sets Weed to the negative of the amount just given to the machine.
			Game.Instance.Weed = -need;
			Manager.Instance.UI.inventoryUI.Hide();
			DarkTonic.MasterAudio.MasterAudio.PlaySound("click");
		}
	}
}
