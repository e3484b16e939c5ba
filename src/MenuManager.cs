using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Navigation stack of game states, starting with GameManager's initialState. Only the screen of
/// the state on top is shown, and each change goes through GameManager.ChangeGameStateTo.
/// </summary>
public class MenuManager : Singleton<MenuManager>
{
    public BaseMenu[] menus;

    private Stack<GameManager.GameState> navigationStack = new Stack<GameManager.GameState>();

    void Start()
    {
        navigationStack.Push(Singleton<GameManager>.Instance.initialState);
        foreach (BaseMenu menu in menus)
        {
            menu.gameObject.SetActive(menu.state == NavigationStackPeek());
        }
    }

    public void PushMenu(GameManager.GameState state)
    {
        ShowMenu(NavigationStackPeek(), false);
        navigationStack.Push(state);
        ShowMenu(state, true);
        Singleton<GameManager>.Instance.ChangeGameStateTo(state);
    }

    /// <summary>
    /// The first screen is never popped.
    /// </summary>
    public void PopMenu()
    {
        if (navigationStack.Count > 1)
        {
            ShowMenu(navigationStack.Pop(), false);
            ShowMenu(NavigationStackPeek(), true);
            Singleton<GameManager>.Instance.ChangeGameStateTo(NavigationStackPeek());
        }
    }

    public void PopMenuToState(GameManager.GameState state)
    {
        while (navigationStack.Count > 1 && NavigationStackPeek() != state)
        {
            PopMenu();
        }
    }

    public GameManager.GameState NavigationStackPeek()
    {
        return navigationStack.Peek();
    }

    private void ShowMenu(GameManager.GameState state, bool show)
    {
        foreach (BaseMenu menu in menus)
        {
            if (menu.state == state)
            {
                menu.gameObject.SetActive(show);
            }
        }
    }
}
