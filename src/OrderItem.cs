using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One line of a customer's order in CustomerUI2; a null edible is the weed line.
/// </summary>
public class OrderItem : MonoBehaviour {

	public Text title;
	public Text quantity;
	public Image image;
	public GameObject check;

	Bake edible;
	int amount;
	bool enough;

	public Bake Edible { get { return edible; } }
	public int Quantity { get { return amount; } }
	public bool Enough { get { return enough; } }

	public void Init(Bake b, int q)
	{
		edible = b;
		amount = q;
		enough = false;
		check.SetActive(false);
		quantity.text = q.ToString();
		if(b){
			title.text = b.bName;
			image.sprite = b.bImg;
		}else{
			title.text = "Weed";
		}
	}

	/// <summary>
	/// A click on the same item fills this line once, if the stock covers it; returns the amount
	/// taken, else 0.
	/// </summary>
	public int InStock(Bake item)
	{
		if(enough || item != edible)
			return 0;
		int stock = edible ? edible.EQuantity : Game.Instance.Weed;
		if(stock < amount)
			return 0;
		enough = true;
		check.SetActive(true);
		return amount;
	}
}
