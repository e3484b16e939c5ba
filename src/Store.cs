/*
 * Runs the store screen. The back handlers return through the MenuManager stack, either one level
 * or all the way to the main menu. The purchase buttons forward to InAppPurchases, and BuyPack4
 * maps to the ads-free purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class Store : BaseMenu
{
    // Use this for initialization
    void Start()
    {
        // The sibling index is the panel's draw order within its parent.
        int index = transform.GetSiblingIndex();
        Debug.Log(index);
    }

    // Update is called once per frame
    void Update()
    {

    }
    #region BackButton
    public void MainMenu()
    {
        // This is skipped when the main menu is already on top, so no click sound, music stop or
        // pop happens.
        if (Singleton<MenuManager>.Instance.NavigationStackPeek() != GameManager.GameState.MainMenu)
        {

            SoundManager.Instance.Play_Click();
            SoundManager.Instance.Stop_BGM();
            GameConfiguration.Instance.header.SetActive(false);
            Singleton<MenuManager>.Instance.PopMenuToState(GameManager.GameState.MainMenu);
            // Making the header's parent the last sibling draws it above the other panels.
            GameConfiguration.Instance.header.transform.parent.SetAsLastSibling();
        }
    }

    public void BackBtnCallBack()
    {
        SoundManager.Instance.Play_Click();
        Singleton<MenuManager>.Instance.PopMenu();

    }
    #endregion

    #region InApp Purchase
    public void BuyPack1()
    {
        InAppPurchases.Instance.PurchasePack1();
    }


    public void BuyPack2()
    {
        InAppPurchases.Instance.PurchasePack2();
    }


    public void BuyPack3()
    {
        InAppPurchases.Instance.PurchasePack3();
    }


    public void BuyPack4()
    {
        InAppPurchases.Instance.PurchaseAdsFree();
    }

    public void RestorePacks()
    {
        InAppPurchases.Instance.RestorePurchases();
    }
    #endregion


}
