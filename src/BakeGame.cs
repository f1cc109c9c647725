/*
 * Runs a staged baking minigame for one recipe, set by AddRecipe or restored in Start. Cook acts
 * on the step counter. Step 0 spawns the edible at zero scale and reveals the recipe's
 * ingredients. Step 1 waits until AddIngredient has removed all of them, and the edible grows with
 * each one. Step 2 hands the recipe to the weed bowl, and AddWeed then moves to step 3 and sets
 * finished. ResetCookArea returns to step 0 with no recipe.
 */
using UnityEngine;
using System.Collections.Generic;
using dalreno;

public class BakeGame:Singleton<BakeGame>
{
	public Transform trayPosition;

	public GameObject bakeTouch;

	public Texture doughTexture;	

	public Ingredient[] ingredients;

	public WeedBowl weedBowl;

	private List<GameObject> activeIngredients;

	private bool finished;

	private Bake recipe;

	private EdibleScript edible;

	private GameObject tray;

	private int step;

	private void Start()
	{
		activeIngredients = new List<GameObject>();

		// -1 is the default when nothing is stored under EdibleReady, which leaves recipe null and
		// the area unoccupied.
		int x = ASS.Instance.GetInt("EdibleReady", -1);
		if(x != -1)
		{
			recipe = Inventory.Instance.bakeI.GetBake(x);
		}
	}

	public void YoClick()
	{
		if(recipe == null)
		{
			Manager.Instance.UI.inventoryUI.InitRecipieInventory();
		}
		else
		{			
			EnterBake();
		}
	}

	public bool IsOccupied
	{
		get
		{
			return(recipe != null);
		}
	}

	public bool ReadyToBake
	{
		get
		{
			return(finished);
		}
	}

	public EdibleScript Edible
	{
		get
		{
			return(edible);
		}
	}

	public void InitTray()
	{
		GameObject _e = Instantiate(recipe.bakeItem) as GameObject;
		edible = _e.GetComponent<EdibleScript>();
		edible.ScaleTo(0);
		edible.ChangeTexture(false);
		edible.bake = recipe;
		_e.transform.position = trayPosition.position;
		_e.transform.rotation = trayPosition.rotation;

	}

	private void Cook()
	{
		switch(step)
		{
			case 0:
			InitTray();
			InitIngredients();
			step++;
			Manager.Instance.UI.ShowMessage("Mix the ingredients!");
			break;
			case 1:
			// Reaching zero advances the step and calls Cook again, so the last ingredient falls
			// straight through to the weed-bowl step in the same call.
			if(activeIngredients.Count == 0)
			{
				print(activeIngredients.ToArray());
				step++;
				Cook();
			}
			break;
			case 2:
			weedBowl.Init(recipe);
			Manager.Instance.UI.ShowMessage("Add some weed!");
			break;
			case 3:
			Manager.Instance.UI.ShowMessage("Choose your oven!");
			Manager.Instance.Cam.GoTo(CameraPresets.Instance.ovenCamera);
			break;
		}

	}

	public void ResetCookArea()
	{
		finished = false;
		step = 0;
		recipe = null;
		edible = null;


		ResetIngredients();
		weedBowl.Reset();

	}

	public void AddIngredient(GameObject ingredientObject)
	{
		// Remove drops one occurrence; an object not in the list changes nothing, yet Cook and the
		// rescale still run.
		activeIngredients.Remove(ingredientObject);
		Cook();
		ScaleEdibles();
	}

	public void AddWeed()
	{
		step++;
		finished = true;
		Cook();
	}

	private void ScaleEdibles()
	{
		// Fraction of ingredients used: 4 in the recipe with 3 left gives 1 - 3/4 = 0.25, and the
		// float cast keeps the division from truncating to 0.
		float w = 1-(float)activeIngredients.Count/recipe.ingredients.GetLength(0);

		edible.ScaleTo(w);
	}

	private void InitIngredients()
	{
	
		float d = 0;

		foreach(GameObject r in recipe.ingredients)
		{
			foreach(Ingredient i in ingredients)
			{
				if(r.name == i.gameObject.name)
				{
				
					activeIngredients.Add(i.gameObject);
					i.gameObject.SetActive(true);
					LeanTween.scale(i.gameObject, i.origScale, 0.5f).setDelay(d).setEase(LeanTweenType.easeOutBack);
					d+=0.2f;
				}
			}
		}
	}

	private void ResetIngredients()
	{
		foreach(Ingredient i in ingredients)
		{
			i.Hide();
		}
	}

	public void AddRecipe(Bake b)
	{
		recipe = b;
		EnterBake();
	}

	public void EnterBake()
	{
		bakeTouch.SetActive(false);
		Manager.Instance.UI.BakeOn();
		Cook();
	}

	public void ExitBake()
	{
		bakeTouch.SetActive(true);
		Manager.Instance.UI.BakeOff();

	}
}
