/*
 * Runs the main-menu screen. Start hides the shared header and shows the main-menu ad. The buttons
 * push gameplay or the store onto the MenuManager stack, or open store pages. The Escape key
 * drives a quit popup that is shown or hidden only through its localScale: one means shown, zero
 * means hidden.
 */
using System.Collections;
using UnityEngine;
public class MainMenu : BaseMenu
{
    public GameObject quitPopup;
    void Start()
    {
        GameConfiguration.Instance.header.SetActive(false);
        TouchScreenKeyboard.hideInput = true;
        AdsManager.ShowGameStateAd(eGameStates.MAINMENU);
    }
    public void PushGamePlay()
    {
        SoundManager.Instance.Play_Click();
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.GamePlay);
        // The header is turned back on after the push because Start hid it for this menu.
        GameConfiguration.Instance.header.SetActive(true);
    }
    public void OpenStore()
    {
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.Store);
    }
    public void RateApp()
    {
        Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
    }
    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (quitPopup != null)
            {
                // The popup only grows when it isn't already fully shown, so pressing Escape while
                // it is open does nothing.
                if (quitPopup.GetComponent<RectTransform>().localScale != Vector3.one)
                {
                    Hashtable hash = new Hashtable();
                    hash.Add("scale", Vector3.one);
                    hash.Add("time", 0.5f);
                    iTween.ScaleTo(quitPopup, hash);
                }
            }
            else
            {
                // With no popup assigned, Escape quits at once.
                OnQuitYesButtonClicked();
            }


        }
    }
    public void OnQuitYesButtonClicked()
    {
        SoundManager.Instance.Play_Click();
        Debug.Log("Quit Yes Clicked");
        Application.Quit();
    }

    public void OnQuitNoButtonClicked()
    {
        SoundManager.Instance.Play_Click();
        Debug.Log("QuitNo Clicked");
        // Setting the scale to zero hides the popup and lets the next Escape open it again.
        quitPopup.GetComponent<RectTransform>().localScale = Vector3.zero;
    }
}
