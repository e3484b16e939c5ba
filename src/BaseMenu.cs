using UnityEngine;

/// <summary>
/// A screen that MenuManager shows for its game state.
/// </summary>
public class BaseMenu : MonoBehaviour
{
    public GameManager.GameState state;
}
