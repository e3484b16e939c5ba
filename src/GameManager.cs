/*
 * Keeps a persistent game state, pause flag and short-lived UI-dirty flag. ChangeGameStateTo
 * raises GameStateChanged, and the handler that Awake subscribes shifts currentState into
 * previousState before storing the new state.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 

public class GameManager : Singleton<GameManager>
{   
	public enum GameState
	{
		MainMenu,
		GamePlay,
		Store,
        RateUs,
        GoToMainMenu,
        
    }

    public GameState initialState;
	public GameState currentState;
	public GameState previousState;

    public bool isUIStateDirty;

    public ArrayList stagesList;

    public Dictionary<string, int> targetPointsDictionary;
    public delegate void OnGameStateChange(GameState g);
	public event OnGameStateChange GameStateChanged;

    // View
    public NavigationManager navigationManager = new NavigationManager();
	void HandleGameStateChanged (GameManager.GameState g)
	{
		previousState = currentState;
		currentState = g;
	}
	public void ChangeGameStateTo(GameState g)
	{
		// currentState changes only through handlers of this event.
		GameStateChanged (g);
	}

    public bool isPaused;
    public void PauseGame()
    {
        this.isPaused = true;
        // A timeScale of zero freezes scaled time, which also delays the Invoke scheduled in
        // makeUIDirtyState.
        Time.timeScale = 0;

        
    }
    public void UnPauseGame()
    {
        this.isPaused = false;
        Time.timeScale = 1;
    }
	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake ()
    {
        currentState = initialState;

        // Another object with this tag means this one is a duplicate; otherwise it survives scene
        // loads.
        if(GameObject.FindGameObjectsWithTag ("GameManager").Length > 1)
        {
            GameObject.Destroy(gameObject);
        }
        else
        {
            DontDestroyOnLoad (gameObject);
        }

		Singleton<GameManager>.Instance.GameStateChanged += HandleGameStateChanged;


    }

	// Use this for initialization
	void Start () 
	{
        makeUIDirtyState();
    }


    // Update is called once per frame
    void Update () 
	{
		
	}



	public void makeUIDirtyState()
	{
		isUIStateDirty = true;

		// Clears the flag after two seconds of scaled time.
		Invoke ("stopUIDirtyState", 2);
	}

	void stopUIDirtyState()
	{
		isUIStateDirty = false;

	}

	public void OnDestroy()
	{
		
		// Sets the static applicationIsQuitting flag once no tagged object remains.
		if(GameObject.FindGameObjectsWithTag ("GameManager").Length < 1)
		{
			GameManager.applicationIsQuitting = true;
		}
	}
}
