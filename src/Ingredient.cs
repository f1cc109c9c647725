/*
 * A clickable ingredient. Once per activation it plays its sound, spawns effects at the bake tray,
 * hands itself to BakeGame.AddIngredient, then shrinks over 0.3 seconds and deactivates. Start
 * hides it at zero scale.
 */
using UnityEngine;

public class Ingredient : MonoBehaviour {

	public GameObject particleObject;

	[HideInInspector]
	public Vector3 origScale;

	public string soundFX;

	void Awake(){
		// Stored before Start sets the scale to zero, so the full size is still known afterward.
		origScale = transform.localScale;
	}

	void Start () {
		transform.localScale = Vector3.zero;
		gameObject.SetActive(false);
	}

	bool clicked;
	void OnEnable(){
		// Reset on every activation, so each appearance adds the ingredient only once.
		clicked = false;
	}
	void YoClick(){
		if(!clicked){
			clicked = true;
			DarkTonic.MasterAudio.MasterAudio.PlaySound(soundFX);
			Instantiate(particleObject, BakeGame.Instance.trayPosition.position, Quaternion.identity);
			BakeGame.Instance.AddIngredient(gameObject);
			ShowFX();
            Hide();
		}
	}
    private void ShowFX()
    {
        Transform fx = PathologicalGames.PoolManager.Pools["Ingredients"].Spawn(particleObject.name);
        fx.position = BakeGame.Instance.trayPosition.transform.position;

        // The pooled effect returns to the "Ingredients" pool after two seconds.
        PathologicalGames.PoolManager.Pools["Ingredients"].Despawn(fx, 2f);
    }
	public void Hide(){
		LeanTween.cancel(gameObject);
		LeanTween.scale(gameObject, Vector3.zero, 0.3f).setOnComplete(DisableThis);
	}
	void DisableThis(){
		gameObject.SetActive(false);
	}
}
