/*
 * Central switch for the game's screen modes. Each mode entry method sets state first and then
 * calls SetupTouch, which reads state to enable or disable EasyTouch and the game's TouchManager,
 * then moves the camera or shows and hides the navigation, PC, customer and dialog panels. Exit
 * methods go back to Navigation, either through NavOn or by setting state and calling SetupTouch
 * directly. Other scripts read state to see which mode is active, as the smoke button does.
 */
using UnityEngine;
using DarkTonic.MasterAudio;

public class UIManager : MonoBehaviour
{
    public enum UI { Navigation, PC, Smoke, Customer, Bake };

    public EasyTouch easyTouch;
    public SideNav sideNav;
    public PowerButton powerButton;
    public PcNav pcNav;
    public InventoryUI inventoryUI;
    public PlantMenu plantMenu;
    public HashMenu hashMenu;
    public BakeMenu bakeMenu;
    public LevelUpUI levelUp;
    public CustomerUI customerUI;
    public InfoUI infoUI;
    public Dialog dialog;

    public EventNotificationUI eventUI;
    public GameObject block;
    public GameObject liveUI;

    public GameObject weedStatus;
    public GameObject bakeStatus;

    public UITween showCashText;

    public UI state = UI.Navigation;

    /// <summary>
    /// Shows the navigation and cash text and turns both touch inputs on whatever the current
    /// state.
    /// </summary>
    public void ShowControls()
    {
        NavOn();
        showCashText.Play();
        easyTouch.enable = true;
        TouchManager.Instance.Touch = true;
    }

    /// <summary>
    /// Hides the controls and turns touch off without changing state, so a later SetupTouch call
    /// restores touch for the stored mode.
    /// </summary>
    public void HideControls()
    {
        powerButton.Hide();
        pcNav.Disable();
        sideNav.Hide();
        easyTouch.enable = false;
        TouchManager.Instance.Touch = false;
    }

    public void NavOn()
    {
        state = UI.Navigation;
        SetupTouch();
        sideNav.Show();
    }

    public void NavOff()
    {
        sideNav.Hide();
    }

    public void PCOn(int screen)
    {
        state = UI.PC;
        SetupTouch();

        NavOff();

        // Moves the camera to the PC preset before the power button and PC pages appear.
        Manager.Instance.Cam.GoTo(CameraPresets.Instance.pcCamera);

        powerButton.Show();
        pcNav.Enable(screen);
        MasterAudio.PlaySound("login");
    }

    public void PCOff()
    {
        powerButton.Hide();
        pcNav.Disable();
        NavOn();
    }

    public void ShowLevelUp()
    {
        // Activates the level-up object before calling Show on it.
        levelUp.gameObject.SetActive(true);
        levelUp.Show();
    }

    public void ShowCustomerUI(Personality p)
    {
        state = UI.Customer;
        SetupTouch();

        NavOff();

        customerUI.gameObject.SetActive(true);
        customerUI.Show(p);
    }

    public void HideCustomerUI()
    {
        customerUI.Hide();
        // Navigation is restored only if the state is still Customer, so a mode entered in the
        // meantime is left alone.
        if (state == UI.Customer)
            NavOn();
    }

    public void SmokeOn()
    {
        state = UI.Smoke;
        SetupTouch();

        Manager.Instance.Cam.GoTo(CameraPresets.Instance.smokeCamera);
        sideNav.ShowExit();
    }

    public void SmokeOff()
    {
        sideNav.HideExit();
        state = UI.Navigation;
        SetupTouch();
    }

    public void BakeOn()
    {
        state = UI.Bake;
        SetupTouch();

        Manager.Instance.Cam.GoTo(CameraPresets.Instance.cookCamera);
        sideNav.ShowExit();
    }

    public void BakeOff()
    {
        sideNav.HideExit();
        state = UI.Navigation;
        SetupTouch();
    }


    /// <summary>
    /// Navigation enables both inputs; Smoke and Bake keep only TouchManager on; PC and Customer
    /// turn both off.
    /// </summary>
    public void SetupTouch()
    {
        switch (state)
        {
            case UI.Navigation:
                easyTouch.enable = true;
                TouchManager.Instance.Touch = true;
                break;
            case UI.Smoke:
                easyTouch.enable = false;
                TouchManager.Instance.Touch = true;
                break;
            case UI.PC:
                easyTouch.enable = false;
                TouchManager.Instance.Touch = false;
                break;
            case UI.Customer:
                easyTouch.enable = false;
                TouchManager.Instance.Touch = false;
                break;
            case UI.Bake:
                easyTouch.enable = false;
                TouchManager.Instance.Touch = true;
                break;
        }
    }

    public void PCPage(int no)
    {
        pcNav.SetCurrentPage(no);
    }

    public void ShowMessage(string message)
    {
        infoUI.Show(message);
    }

    public void ShowDialog(GameObject targetObject, string title, string desc, string yesAction, string noAction = null)
    {
        // Closes the customer panel first, so the dialog does not sit on top of it.
        HideCustomerUI();
        dialog.gameObject.SetActive(true);
        dialog.ShowDialog(targetObject, title, desc, yesAction, noAction);
    }
}
