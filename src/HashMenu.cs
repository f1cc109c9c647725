/*
 * A pop-up menu for a processing machine, placed at the machine's uiAnchor. Each Init method
 * remembers the machine and switches on the buttons for one state: empty, working or finished.
 * Every Show restarts a five-second timer that fades the menu out.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;
using dalreno;

public class HashMenu : MonoBehaviour
{
	public UITween fadeIn;
	public UITween fadeOut;
	
	/// <summary>
	/// Must hold at least four buttons, because the Init methods index entries 0 to 3.
	/// </summary>
	public GameObject[] buttons;

	public Attach follow;
	private MachineScript machine;
	
	void Awake()
	{

	}

	void Start()
	{
		Hide();
		// Enlarges the menu on iPhone screens with an aspect ratio of 1.7 or more.
		if(Application.platform == RuntimePlatform.IPhonePlayer && Camera.main.aspect >= 1.7f)
		{
			gameObject.transform.localScale = Vector3.one * 1.8f;
		}
	}

	public void InitEmptyMenu(MachineScript machine)
	{
		this.machine = machine;
		follow.AttachTo(machine.uiAnchor);
		buttons[0].SetActive(true);
		buttons[1].SetActive(false);
		buttons[2].SetActive(false);
		buttons[3].SetActive(false);
		Show();
		MasterAudio.PlaySound("click");
	}

	public void InitWorkingMenu(MachineScript machine)
	{
		this.machine = machine;
		follow.AttachTo(machine.uiAnchor);
		buttons[0].SetActive(false);
		buttons[1].SetActive(true);
		buttons[2].SetActive(false);
		buttons[3].SetActive(true);
		Show();
		MasterAudio.PlaySound("click");
	}

	public void InitFinishedMenu(MachineScript machine)
	{
		this.machine = machine;
		follow.AttachTo(machine.uiAnchor);
		buttons[0].SetActive(false);
		buttons[1].SetActive(false);
		buttons[2].SetActive(true);
		buttons[3].SetActive(false);
		Show();
		MasterAudio.PlaySound("click");
	}

	public void ShowWeedInventory()
	{
		MasterAudio.PlaySound("click");
		Manager.Instance.UI.inventoryUI.InitAddWeedInventory(machine);
		Hide();
	}

	public void ShowSupplyInventory()
	{
		MasterAudio.PlaySound("click");

		// Only the Hash and Dabs machine types open an inventory. Any other type just closes the
		// menu.
		switch (machine.type)
		{
			case MachineManager.Type.Hash:
				Manager.Instance.UI.inventoryUI.InitHashInventory(machine);
				break;
			case MachineManager.Type.Dabs:
				Manager.Instance.UI.inventoryUI.InitDabsInventory(machine);
				break;
		}


		Hide();
	}
	
	public void FinishWorking()
	{
		MasterAudio.PlaySound("click");
		machine.StopJob();
		Hide();
	}

	/// <summary>
	/// Does the same as FinishWorking: stops the machine's job and closes the menu.
	/// </summary>
	public void CancelWorking()
	{
		MasterAudio.PlaySound("click");
		machine.StopJob();
		Hide();
	}

	public void Hide()
	{
		fadeIn.Stop();
		fadeOut.Play();
	}

    public void Deactivate()
    {
        foreach(var b in buttons)
        {
            b.SetActive(false);
        }
    }
	
	public void Show()
	{
		// Cancelling the pending Hide first means that reopening the menu gives it a full five
		// seconds again, instead of closing at the earlier time.
		CancelInvoke("Hide");
		fadeOut.Stop();
		fadeIn.Play();
		Invoke("Hide",5);
	}
}
