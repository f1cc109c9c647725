using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;

/// <summary>
/// One shop row: name, image and price of an item; a click shows it in the shop's preview.
/// </summary>
public class Pack : MonoBehaviour {

	public Text title;
	public Text price;
	public Image image;
	public float height = 100f;

	System.Action show;

	public void Init(Seed s, Preview preview, int index)
	{
		Set(s.wName, s.wImg, s.wPrice, index);
		show = () => preview.InitInfo(s);
	}

	public void Init(Supply s, Preview preview, int index)
	{
		Set(s.sName, s.sImg, s.sPrice, index);
		show = () => preview.InitInfo(s);
	}

	public void Init(Merch s, Preview preview, int index)
	{
		Set(s.mName, s.mImg, s.mPrice, index);
		show = () => preview.InitInfo(s);
	}

	public void Init(Bake s, Preview preview, int index)
	{
		Set(s.bName, s.bImg, s.bPrice, index);
		show = () => preview.InitInfo(s);
	}

	public void Init(Pimp s, Preview preview, int index)
	{
		Set(s.wName, s.wImg, s.wPrice, index);
		show = () => preview.InitInfo(s);
	}

	void Set(string label, Sprite sprite, int cost, int index)
	{
		title.text = label;
		image.sprite = sprite;
		price.text = "$" + cost;
		// Rows stack down the list in inventory order.
		transform.localPosition = new Vector3(0, -index * height, 0);
	}

	public void OnClick()
	{
		MasterAudio.PlaySound("click");
		show();
	}
}
