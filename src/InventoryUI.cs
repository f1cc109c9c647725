using UnityEngine;
using dalreno;

/// <summary>
/// Lists the owned items of one kind as rows under content. With nothing to list it shows a shop
/// button to the PC page that sells them (1 seeds, 2 supplies, 3 bakes). While shown, the touch
/// block is on and taps do not reach the scene.
/// </summary>
public class InventoryUI : MonoBehaviour {

	public UITween fadeIn;
	public UITween fadeOut;

	public Transform content;

	// Row prefabs
	public GameObject seedItem;
	public GameObject supplyItem;
	public GameObject bakeItem;
	public GameObject weedItem;
	public GameObject hashItem;
	public GameObject shopButton;

	// Weed amounts offered to the hash and dab machines.
	public int[] weedAmounts = { 10, 25, 50, 100 };

	int rows;
	bool shown;

	#region MonoBehaviour Methods

	void Start(){
		Hide();
	}
	#endregion

	// Pots for an empty spot
	public void InitPotInventory( PlaceHolder place ){
		Clear();
		foreach( Supply s in Inventory.Instance.supplyI.supplies ){
			if( s.sPot && s.Quantity > 0 ) AddRow( supplyItem ).GetComponent<SupplyItem>().Init( s, place );
		}
		Show( 2 );
	}

	// Plant supplies for the plant on this spot (jars only raise capacity and are not used here)
	public void InitSupplyInventory( PlaceHolder place ){
		Clear();
		foreach( Supply s in Inventory.Instance.supplyI.supplies ){
			if( !s.sPot && s.type == Supply.Type.Weed && s.improveCapacity <= 0 && s.Quantity > 0 )
				AddRow( supplyItem ).GetComponent<SupplyItem>().Init( s, place );
		}
		Show( 2 );
	}

	// Seeds for the plant menu
	public void InitSeedInventory( PotScript pot ){
		Clear();
		foreach( Seed s in Inventory.Instance.seedI.seeds ){
			if( s.Quantity > 0 ) AddRow( seedItem ).GetComponent<SeedItem>().Init( pot, s );
		}
		Show( 1 );
	}

	public void InitRecipieInventory(){
		Clear();
		foreach( Bake b in Inventory.Instance.bakeI.bakes ){
			if( b.bType == Bake.Type.Repice && b.Quantity > 0 ) AddRow( bakeItem ).GetComponent<BakeItem>().Init( b );
		}
		Show( 3 );
	}

	public void InitOvenInventory( OvenHolder holder ){
		Clear();
		foreach( Bake b in Inventory.Instance.bakeI.bakes ){
			if( b.bType == Bake.Type.Oven && b.Quantity > 0 ) AddRow( bakeItem ).GetComponent<BakeItem>().Init( b, holder );
		}
		Show( 3 );
	}

	public void InitBoostInventory( OvenScript oven ){
		InitOvenSupplies( oven, Bake.Type.Boost );
	}

	public void InitCleanInventory( OvenScript oven ){
		InitOvenSupplies( oven, Bake.Type.Maintanance );
	}

	// Strains to smoke: each takes its yield times need from the weed stock
	public void InitWeedInventory( int need ){
		Clear();
		foreach( Seed s in Inventory.Instance.seedI.seeds ){
			if( s.wLevel <= Game.Instance.XPLevel && Game.Instance.Weed >= s.wYield*need )
				AddRow( weedItem ).GetComponent<WeedItem>().Init( need, s );
		}
		Show( 0 );
	}

	// Weed amounts the stock covers, for a hash or dab machine
	public void InitAddWeedInventory( MachineScript machine ){
		Clear();
		foreach( int n in weedAmounts ){
			if( Game.Instance.Weed >= n ) AddRow( hashItem ).GetComponent<HashItem>().Init( n, machine );
		}
		Show( 0 );
	}

	public void InitHashInventory( MachineScript machine ){
		InitMachineSupplies( machine, Supply.Type.Hash );
	}

	public void InitDabsInventory( MachineScript machine ){
		InitMachineSupplies( machine, Supply.Type.Dabs );
	}

	public void Hide(){
		Clear();

		fadeIn.Stop();
		fadeOut.Play();

		if( shown ){
			shown = false;
			Manager.Instance.UI.block.SetActive( false );
			Manager.Instance.UI.SetupTouch();
		}
	}

	void InitOvenSupplies( OvenScript oven, Bake.Type type ){
		Clear();
		foreach( Bake b in Inventory.Instance.bakeI.bakes ){
			if( b.bType == type && b.Quantity > 0 ) AddRow( bakeItem ).GetComponent<BakeItem>().Init( b, oven );
		}
		Show( 3 );
	}

	void InitMachineSupplies( MachineScript machine, Supply.Type type ){
		Clear();
		foreach( Supply s in Inventory.Instance.supplyI.supplies ){
			if( s.type == type && s.Quantity > 0 ) AddRow( supplyItem ).GetComponent<SupplyItem>().Init( s, machine );
		}
		Show( 2 );
	}

	GameObject AddRow( GameObject prefab ){
		GameObject row = Instantiate( prefab ) as GameObject;
		row.transform.SetParent( content, false );
		rows++;
		return row;
	}

	void Clear(){
		foreach( Transform t in content ){
			Destroy( t.gameObject );
		}
		rows = 0;
	}

	// Nothing to list: a shop button to that PC page, or for weed (shopScreen 0) a message.
	void Show( int shopScreen ){
		if( rows == 0 ){
			if( shopScreen > 0 ) AddRow( shopButton ).GetComponent<ShopButton>().Init( shopScreen );
			else Manager.Instance.UI.ShowMessage( "Not enough weed! Grow some more!" );
		}

		shown = true;
		Manager.Instance.UI.block.SetActive( true );
		TouchManager.Instance.Touch = false;

		fadeOut.Stop();
		fadeIn.Play();
	}
}
