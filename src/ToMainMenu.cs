using UnityEngine;

public class ToMainMenu : BaseMenu
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    #region ToMainMenu
    /// <summary>
    /// Two pops: one closes this dialog, the next leaves the screen beneath it.
    /// </summary>
    public void Back_yes()
    {
        Singleton<MenuManager>.Instance.PopMenu();
        Singleton<MenuManager>.Instance.PopMenu();
        SoundManager.Instance.Stop_BGM();
    }
    /// <summary>
    /// One pop closes just this dialog.
    /// </summary>
    public void Back_No()
    {
        Singleton<MenuManager>.Instance.PopMenu();
    }
    #endregion
}
