using UnityEngine;

/// <summary>
/// The PC screen: one page shown at a time (the page numbers are the PCOn screens).
/// </summary>
public class PcNav : MonoBehaviour {

	public GameObject[] pages;

	public void Enable(int screen)
	{
		gameObject.SetActive(true);
		SetCurrentPage(screen);
	}

	public void Disable()
	{
		gameObject.SetActive(false);
	}

	public void SetCurrentPage(int no)
	{
		for(int i = 0; i < pages.Length; i++){
			pages[i].SetActive(i == no);
		}
	}
}
