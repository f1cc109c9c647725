/*
 * On Init the weed pile scales up and holds the recipe; a tap then checks the player has the
 * recipe's required weed, deducts it, plays particles at the tray and shrinks the pile, telling
 * the bake game when done. Without a recipe, or without enough weed, a tap only shows a message.
 */
using UnityEngine;
using dalreno;
using DarkTonic.MasterAudio;

public class WeedBowl : MonoBehaviour {

	public GameObject weedPile;
	public GameObject particleObject;

	Bake recipe;

	public void Init( Bake recipe ){

		this.recipe = recipe;

		LeanTween.scale( weedPile, Vector3.one, 1f );

	}

	public void Reset(){
		recipe = null;
	}

#region YoSuckTouch Methods
	void YoClick(){

		if( recipe != null ){
			if( recipe.bWeedRequired <= Game.Instance.Weed ){

				Game.Instance.Weed = -recipe.bWeedRequired;
				// The weed goes in once; another tap during the pour takes no more.
				recipe = null;

				ShowFX();
				MasterAudio.PlaySound("shake");
				// Pour weed on tray to animate.
				LeanTween.scale( weedPile, Vector3.zero, 1.5f).setOnComplete(OnDone);

			}else{

				MasterAudio.PlaySound("wrong");

				Manager.Instance.UI.ShowMessage( "This recipe requires " + recipe.bWeedRequired + "g. of weed. Grow some more!"  );
			}
		}else{
			Manager.Instance.UI.ShowMessage( "Leave the best for last and add the other ingredients first!"  );
		}
	}
#endregion

	void ShowFX(){
		// The effect is taken from the pool by the particle object's name and returned to it after
		// 2 seconds.
		Transform go = PathologicalGames.PoolManager.Pools["Ingredients"].Spawn( particleObject.name );
		go.position = BakeGame.Instance.trayPosition.transform.position;
		PathologicalGames.PoolManager.Pools["Ingredients"].Despawn( go, 2f );
	}

	void OnDone(){
		BakeGame.Instance.AddWeed();
	}
}
