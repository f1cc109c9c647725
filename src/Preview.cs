/*
 * Fills a shop preview panel for one Seed, Supply, Bake, Merch or Pimp and hands that item to the
 * BuyButton on the same object. Each InitInfo overload stores its item and nulls the other four
 * fields, so OnEnable redraws only the last one shown. Every overload sets title, description and
 * both background colors, then compares Game.Instance.XPLevel with the item's level. A locked item
 * shows the required level and gets a non-interactable button whose BuyButton receives a null
 * item. An unlocked item shows its price and passes the real item.
 */
using UnityEngine;
using UnityEngine.UI;

public class Preview : MonoBehaviour {

	public Text title;
	public Text desc;
	public Image bgr1;
	public Image bgr2;
	/// <summary>
	/// When true, seeds and supplies unlock if either XPLevel or WSLevel reaches the item level,
	/// and bakes skip the level check entirely.
	/// </summary>
	public bool useOtherLoc=false;
	public string locName;
	public Button buyButton;
	public Text lockedText;
	public Text buyText;
	public GameObject infoPanel;
	public Text cash;
	public Text weed;
	public Text time;
	public Text quantity;

	/// <summary>
	/// Badge for owned quantity, used by seeds, supplies and bakes; it is hidden when Quantity is
	/// zero or less.
	/// </summary>
	public GameObject circle;

	Seed seed;
	Merch merch;
	Supply supply;
	Bake bake;
	Pimp pimp;

	void Start () {
		if(infoPanel)
			infoPanel.SetActive(false);

		// Stays hidden until an InitInfo call fills the panel.
		buyButton.gameObject.SetActive(false);
	}

	/// <summary>
	/// Only one item field is set at a time: each InitInfo clears the others, so this redraws the
	/// last item shown.
	/// </summary>
	void OnEnable (){
		if(seed)
		{
			InitInfo(seed);
		}else if(supply)
		{
			InitInfo(supply);
		}else if(merch)
		{
			InitInfo(merch);
		}else if(bake)
		{
			InitInfo(bake);
		}else if(pimp)
		{
			InitInfo(pimp);
		}


	}

	/// <summary>
	/// Seeds always open the info panel with yield and grow time.
	/// </summary>
	public void InitInfo(Seed s)
	{
		this.seed=s;
		merch=null; supply=null; bake=null; pimp=null;

		// if is for oven or pot view
		infoPanel.SetActive(true);
		// if is for oven or pot view

		buyButton.gameObject.SetActive(true);
		title.text=s.wName;
		desc.text=s.wDesc;
		weed.text=s.wYield.ToString();
		time.text=s.wTime.ToString();
		s.imageColor1.a=255;
		s.imageColor2.a=255;
		bgr1.color=s.imageColor1;
		bgr2.color=s.imageColor2;

		if(!useOtherLoc)
		{
			// While locked, the BuyButton still gets this preview as its owner, but a null seed.
			if(Game.Instance.XPLevel<s.wLevel)
			{
				lockedText.text="REQUIRES \nLEVEL  "+s.wLevel;
				buyText.text=string.Empty;
				buyButton.interactable=false;
				buyButton.gameObject.GetComponent<BuyButton>().InitSeed(null, this);
			}else
			{
				lockedText.text=string.Empty;
				buyText.text="$"+s.wPrice;
				buyButton.interactable=true;
				buyButton.gameObject.GetComponent<BuyButton>().InitSeed(s, this);
			}
		}else
		{
			// Locked only when both XPLevel and WSLevel are below wLevel.
			if(Game.Instance.XPLevel<s.wLevel && Game.Instance.WSLevel<s.wLevel)
			{
				lockedText.text="REQUIRES \nLEVEL  "+s.wLevel;
				buyText.text=string.Empty;
				buyButton.interactable=false;
				buyButton.gameObject.GetComponent<BuyButton>().InitSeed(null, this);
			}else
			{
				lockedText.text=string.Empty;
				buyText.text="$"+s.wPrice;
				buyButton.interactable=true;
				buyButton.gameObject.GetComponent<BuyButton>().InitSeed(s, this);
			}
		}
		if(s.Quantity>0)
		{
			circle.SetActive(true);
			quantity.text=s.Quantity.ToString();
		}else
		{
			circle.SetActive(false);
		}

	}


	/// <summary>
	/// Supplies leave infoPanel and its texts as the previous item set them.
	/// </summary>
	public void InitInfo(Supply s)
	{
		this.supply=s;
		seed=null; merch=null; bake=null; pimp=null;

		buyButton.gameObject.SetActive(true);
		title.text=s.sName;
		desc.text=s.sDesc;

		int finalPrice=0;
		
		// Adds priceIncrease times the base price for each level above sLevel, rounded up. For
		// example, sPrice 100, priceIncrease 0.1, XPLevel 7 and sLevel 5 give ceil(100*2*0.1+100)
		// = 120. Below sLevel the base price is kept.
		if(s.progressivePricing && Game.Instance.XPLevel>=s.sLevel)
		{
			//        levelfactor 

			//            price for each level      price increment factor
			finalPrice=Mathf.CeilToInt( s.sPrice * (Game.Instance.XPLevel-s.sLevel)  *s.priceIncrease + s.sPrice );
		}else
		{
			finalPrice=s.sPrice;
		}
		
		s.imageColor1.a=255;
		s.imageColor2.a=255;
		bgr1.color=s.imageColor1;
		bgr2.color=s.imageColor2;
		
		if(!useOtherLoc)
		{
			if(Game.Instance.XPLevel<s.sLevel)
			{
				lockedText.text="REQUIRES \nLEVEL  "+s.sLevel;
				buyText.text=string.Empty;
				buyButton.interactable=false;
				// The BuyButton receives finalPrice even while the item is locked.
				buyButton.gameObject.GetComponent<BuyButton>().InitSupply(null, this, finalPrice);
			}else
			{
				lockedText.text=string.Empty;
				buyText.text="$"+finalPrice;
				buyButton.interactable=true;
				buyButton.gameObject.GetComponent<BuyButton>().InitSupply(s, this, finalPrice);
			}
		}else
		{
			if(Game.Instance.XPLevel<s.sLevel && Game.Instance.WSLevel<s.sLevel)
			{
				lockedText.text="REQUIRES \nLEVEL  "+s.sLevel;
				buyText.text=string.Empty;
				buyButton.interactable=false;
				buyButton.gameObject.GetComponent<BuyButton>().InitSupply(null, this, finalPrice);
			}else
			{
				lockedText.text=string.Empty;
				buyText.text="$"+finalPrice;
				buyButton.interactable=true;
				buyButton.gameObject.GetComponent<BuyButton>().InitSupply(s, this, finalPrice);
			}
		}
		if(s.Quantity>0)
		{
			circle.SetActive(true);
			quantity.text=s.Quantity.ToString();
		}else
		{
			circle.SetActive(false);
		}
		
	}

	public void InitInfo(Bake s)
	{
		this.bake=s;
		seed=null; merch=null; supply=null; pimp=null;
		
		buyButton.gameObject.SetActive(true);
		title.text=s.bName;
		desc.text=s.bDesc;

		// Reads the field just set from s; only recipes show the yield, weed and time panel.
		if(bake.bType==Bake.Type.Repice)
		{
			// Shows profit and piece count, e.g. 40 and 3 give "40 x 3".
			cash.text=s.bProfit+" x "+s.pieces;
			weed.text=s.bWeedRequired.ToString();
			time.text=s.bTime.ToString();
			// if is for oven or pot view
			infoPanel.SetActive(true);
			// if is for oven or pot view
		}else
		{
			weed.text=string.Empty;
			time.text=string.Empty;
			cash.text=string.Empty;
			// if is for oven or pot view
			infoPanel.SetActive(false);
			// if is for oven or pot view
		}

		s.imageColor1.a=255;
		s.imageColor2.a=255;
		bgr1.color=s.imageColor1;
		bgr2.color=s.imageColor2;
		
		// With useOtherLoc set, this condition is false, so a bake is never locked by level.
		if(!useOtherLoc && Game.Instance.XPLevel<s.bLevel)
		{
			lockedText.text="REQUIRES \nLEVEL  "+s.bLevel;
			buyText.text=string.Empty;
			buyButton.interactable=false;
			buyButton.gameObject.GetComponent<BuyButton>().InitBake(null, this);
		}else
		{
			lockedText.text=string.Empty;
			buyText.text="$"+s.bPrice;
			buyButton.interactable=true;
			buyButton.gameObject.GetComponent<BuyButton>().InitBake(s,  this);
		}
		if(s.Quantity>0)
		{
			circle.SetActive(true);
			quantity.text=s.Quantity.ToString();
		}else
		{
			circle.SetActive(false);
		}
	}

	public void InitInfo(Merch s)
	{

		this.merch=s;
		seed=null; supply=null; bake=null; pimp=null;
		
		buyButton.gameObject.SetActive(true);
		title.text=s.mName;
		desc.text=s.mDesc;
		
		int finalPrice=0;

		
		// Same progressive formula as for supplies, using mPrice and mLevel.
		if(s.progressivePricing && Game.Instance.XPLevel>=s.mLevel)
		{
			//        levelfactor 
			
			//            price for each level      price increment factor
			finalPrice=Mathf.CeilToInt( s.mPrice * (Game.Instance.XPLevel-s.mLevel)  *s.priceIncrease + s.mPrice );
		}else
		{
			finalPrice=s.mPrice;
		}
		
		s.imageColor1.a=255;
		s.imageColor2.a=255;
		bgr1.color=s.imageColor1;
		bgr2.color=s.imageColor2;
		
		// Merch ignores useOtherLoc; only XPLevel decides.
		if(Game.Instance.XPLevel<s.mLevel)
		{
			lockedText.text="REQUIRES \nLEVEL  "+s.mLevel;
			buyText.text=string.Empty;
			buyButton.interactable=false;
			buyButton.gameObject.GetComponent<BuyButton>().InitMerch(null, this, finalPrice);
		}else
		{
			lockedText.text=string.Empty;
			buyText.text="$"+finalPrice;
			buyButton.interactable=true;
			buyButton.gameObject.GetComponent<BuyButton>().InitMerch(s, this, finalPrice);
		}

		// Owned merch keeps its button but shows OWNED in place of the price or blank text set
		// above.
		if(s.Quantity>0)
		{
			buyText.text="OWNED";
		}else
		{
			buyButton.gameObject.SetActive(true);
		}
	}

	public void InitInfo(Pimp s)
	{
		
		this.pimp=s;
		seed=null; merch=null; supply=null; bake=null;
		
		buyButton.gameObject.SetActive(true);
		title.text=s.wName;
		desc.text=s.wDesc;
		
		// Pimps have no progressive pricing, so the base price is shown unchanged.
		int finalPrice=s.wPrice;

		s.imageColor1.a=255;
		s.imageColor2.a=255;
		bgr1.color=s.imageColor1;
		bgr2.color=s.imageColor2;
		
		if(Game.Instance.XPLevel<s.wLevel)
		{
			lockedText.text="REQUIRES \nLEVEL  "+s.wLevel;
			buyText.text=string.Empty;
			buyButton.interactable=false;
			buyButton.gameObject.GetComponent<BuyButton>().InitPimp(null, this);
		}else
		{
			lockedText.text=string.Empty;
			buyText.text="$"+finalPrice;
			buyButton.interactable=true;
			buyButton.gameObject.GetComponent<BuyButton>().InitPimp(s, this);
		}

		// Owned pimps replace the price label with ACTIVE when Manager's Pimp reports this one in
		// use, otherwise with USE IT!.
		if(s.Quantity>0)
		{
			if( Manager.Instance.Pimp.IsUsed(pimp))
			{
				buyText.text="ACTIVE";
			}else
			{
				buyText.text="USE IT!";
			}
		}else
		{
			buyButton.gameObject.SetActive(true);
		}
	}
}
