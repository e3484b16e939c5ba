/*
 * Builds the game's scene in code. Make creates each object inactive and records it in made.
 * Components are then added and their fields set. The last loop of Build activates the recorded
 * objects in creation order, so each Awake and OnEnable runs with its references already set.
 * Screen adds a menu and gives it the game state that MenuManager shows it for.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as the engine would load it: each object is made inactive, its
/// fields set as the scene sets them, and all are then activated, so Awake finds them filled. The
/// art is blank.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Every object that Make creates in this build, in creation order. Build clears it first, so
	/// its activation loop reaches only that call's objects.
	/// </summary>
	private static List<GameObject> made = new List<GameObject>();

	public static void Build()
	{
		made.Clear();
		GameObject game = Make("GameManager", null);
		game.tag = "GameManager";
		game.AddComponent<GameManager>();
		MenuManager menuManager = Make("MenuManager", null).AddComponent<MenuManager>();

		GameObject canvas = Make("Canvas", null);
		// The inner Make runs first, so HeaderParent comes before Header in made and is activated
		// before it.
		GameObject header = Make("Header", Make("HeaderParent", canvas));
		MainMenu mainMenu = Screen<MainMenu>("MainMenu", canvas, GameManager.GameState.MainMenu);
		mainMenu.quitPopup = Make("QuitPopup", mainMenu.gameObject);
		// Scale zero keeps the popup invisible while its object stays active.
		mainMenu.quitPopup.transform.localScale = Vector3.zero;
		menuManager.menus = new BaseMenu[]
		{
			mainMenu,
			Screen<BaseMenu>("GamePlay", canvas, GameManager.GameState.GamePlay),
			Screen<Store>("Store", canvas, GameManager.GameState.Store),
			Screen<ToMainMenu>("GoToMainMenu", canvas, GameManager.GameState.GoToMainMenu),
		};

		GameConfiguration configuration = Make("GameConfiguration", null).AddComponent<GameConfiguration>();
		configuration.header = header;
		configuration.coinsLabel = Make("CoinsLabel", header).AddComponent<Text>();
		configuration.character = Make("Character", null).AddComponent<Animator>();
		configuration.dress = new Texture[] { Art("Dress1"), Art("Dress2"), Art("Dress3") };
		configuration.shoes = new Texture[] { Art("Shoes1"), Art("Shoes2"), Art("Shoes3") };
		configuration.dressMesh = Mesh("DressMesh", 2);
		configuration.shoesMesh = Mesh("ShoesMesh", 1);
		configuration.particle = new[] { Make("Sparkles", null).AddComponent<ParticleSystem>(), Make("Stars", null).AddComponent<ParticleSystem>() };

		GameObject sound = Make("SoundManager", null);
		sound.AddComponent<AudioSource>();
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		soundManager.oneShot = Make("OneShot", sound).AddComponent<AudioSource>();
		soundManager.click = new AudioClip { name = "Click" };
		soundManager.BGM_1 = new AudioClip { name = "BGM_1" };
		soundManager.BGM_2 = new AudioClip { name = "BGM_2" };
		soundManager.BGM_3 = new AudioClip { name = "BGM_3" };

		GameObject ads = Make("Ads", null);
		AdsManager adsManager = ads.AddComponent<AdsManager>();
		// Disabled, so activation runs its Awake but not its OnEnable, and ads asked for until it
		// is enabled wait in its queue.
		adsManager.enabled = false;
		foreach (eAdsType type in new[] { eAdsType.BANNER, eAdsType.INTERSTITIAL })
		{
			// AddComponent has already created configuration, so only adType is set here;
			// showThisAdAt stays MAINMENU and adPriority stays 0.
			ads.AddComponent<KidozMethods>().configuration.adType = type;
		}
		AdsPlacementConfiguration placement = ads.AddComponent<AdsPlacementConfiguration>();
		placement.adsManager = adsManager;
		placement.bannerSlots.Add(eGameStates.MAINMENU);
		placement.interstitialSlots.Add(eGameStates.MAINMENU);
		placement.rewardedvideoSlots.Add(eGameStates.MAINMENU);

		Make("InAppPurchases", null).AddComponent<InAppPurchases>();

		foreach (GameObject go in made)
		{
			go.SetActive(true);
		}
	}

	private static GameObject Make(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		// The object goes inactive before any AddComponent, so no component wakes while its fields
		// are still unset.
		go.SetActive(false);
		if (parent != null)
		{
			go.transform.SetParent(parent.transform);
		}
		made.Add(go);
		return go;
	}

	private static T Screen<T>(string name, GameObject canvas, GameManager.GameState state) where T : BaseMenu
	{
		T screen = Make(name, canvas).AddComponent<T>();
		screen.state = state;
		return screen;
	}

	private static Texture Art(string name)
	{
		return new Texture2D(1, 1) { name = name };
	}

	private static SkinnedMeshRenderer Mesh(string name, int materials)
	{
		SkinnedMeshRenderer mesh = Make(name, null).AddComponent<SkinnedMeshRenderer>();
		// The array gets one empty slot per material, and the loop then fills each slot.
		mesh.materials = new Material[materials];
		for (int i = 0; i < materials; i++)
		{
			mesh.materials[i] = new Material();
		}
		return mesh;
	}
}
