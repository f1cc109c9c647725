/*
 * Mirrors the game's resource counts and XP progress into UI labels, slides the panel in and out
 * through the Animator's "show" bool, and swaps the nav panel for an exit button. Show refreshes
 * the labels and restores the nav panel before animating, and each refresh also updates every nav
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class SideNav : MonoBehaviour
{
	public Text weedText, cashText, xpLevel, xpText, edibleText, hashText, dabText;
	public GameObject navPanel, exitButton;
	public Image cup;
	public NavButton[] buttons;


	Animator anim;

	void Awake()
	{
		anim = GetComponent<Animator>();

	}

	public void Start()
	{
		UpdateData();
	}

	public void Show()
	{
		UpdateData();
		HideExit();
		anim.SetBool("show", true);
	}

	public void Hide()
	{
		anim.SetBool("show", false);
	}

	public void UpdateData()
	{
		weedText.text = Game.Instance.Weed.ToString() + "/" + Game.Instance.Capacity.ToString();
		cashText.text = Game.Instance.Cash.ToString();
		// Edible, hash and dab labels are optional and skipped when unassigned, unlike the other
		// labels.
		if(edibleText)
			edibleText.text = Game.Instance.Edibles.ToString() + "/" + Game.Instance.EdibleCapacity.ToString();
		if(hashText)
			hashText.text = Game.Instance.Hash.ToString();
		if(dabText)
			dabText.text = Game.Instance.Dabs.ToString();
		xpText.text = Game.Instance.GetXPString();
		xpLevel.text = Game.Instance.XPLevel.ToString();
		cup.fillAmount = Game.Instance.GetXPPercent();

		foreach(var button in buttons)
			button.UpdateData();
	}

	/// <summary>
	/// ShowExit and HideExit always toggle the two objects in opposite states.
	/// </summary>
	public void ShowExit()
	{
		navPanel.SetActive(false);
		exitButton.SetActive(true);
	}

	public void HideExit()
	{
		navPanel.SetActive(true);
		exitButton.SetActive(false);
	}

}
