/// <summary>
/// Held by GameManager; navigation itself is done by MenuManager.
/// </summary>
public class NavigationManager
{
}
