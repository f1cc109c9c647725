// Scene builders: the Loading scene (loading screen, tips, disclaimer, quality buttons) and Promo1.
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// Builds the loading scene: a LoadManager for level 1 with one background, a hint text and a
	/// disclaimer that start fully transparent, two tips and two quality buttons.
	/// </summary>
	public static void Loading()
	{
		Billing();
		GameObject root = Root("Loading");
		GameObject cv = N("LoadingUI", root);
		cv.AddComponent<Canvas>();
		LoadManager lm = cv.AddComponent<LoadManager>();
		lm.levelNo = 1;
		lm.background = I(cv, "Background");
		lm.backgrounds = new[] { Spr("Background1") };
		lm.blockScreen = U("BlockScreen", cv).AddComponent<CanvasRenderer>();
		lm.hint = I(cv, "Hint");
		lm.hintTrans = (RectTransform)lm.hint.transform;
		lm.hintText = T(cv, "HintText");
		lm.hintText.gameObject.AddComponent<CanvasGroup>().alpha = 0;
		lm.disclaimer = T(cv, "Disclaimer", "This game is for adults only and for entertainment. Don't break the law.").gameObject;
		lm.disclaimer.AddComponent<CanvasGroup>().alpha = 0;
		lm.loadingText = T(cv, "LoadingText", "LOADING WEED SHOP 0%");
		TipList tips = C<TipList>(root, "Tips");
		tips.tips = new[] { Spr("Tip1"), Spr("Tip2") };
		tips.desc = new[] { "Water your plants, but not too often!", "Happy customers come back more often." };
		lm.tips = new[] { tips };
		// Each quality button's Wire target is its QualityButton, which gets the same LoadManager.
		B(cv, "Low Quality", C<QualityButton>(root, "QualityLow"), "OnClick", 0).GetComponent<Wire>().target.GetComponent<QualityButton>().load = lm;
		B(cv, "High Quality", C<QualityButton>(root, "QualityHigh"), "OnClick", 2).GetComponent<Wire>().target.GetComponent<QualityButton>().load = lm;
		// The Music object sits outside the root and carries DontDestroy.
		new GameObject("Music").AddComponent<DontDestroy>();
		Activate(root);
	}

	/// <summary>
	/// Builds the promo scene: a camera with depth of field switched off, the Promo1 behaviour
	/// holding the sky, and an empty Town object.
	/// </summary>
	public static void Promo1()
	{
		GameObject root = Root("Promo1");
		GameObject cam = N("MainCamera", root);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<DepthOfFieldScatter>().enabled = false; // off until the promo turns it on
		// global:: is needed because inside Scenes the name Promo1 means this method, not the
		// type.
		global::Promo1 p = cam.AddComponent<global::Promo1>();
		p.sky = C<TOD_Sky>(root, "Sky");
		N("Town", root);
		Activate(root);
	}
}
