/*
 * Drives the menu flow through Press commands and checks which screen objects are active,
 * GameManager's current and previous state, and what is printed. Escape is sent as a key command
 * and time moves on through "wait" commands, so the quit popup's scale tween and queued calls can
 * be sampled mid-run.
 */
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
	private static bool Shown(string name)
	{
		return Engine.Find(name).activeSelf;
	}

	private static GameManager Game
	{
		get { return Singleton<GameManager>.Instance; }
	}

	[Fact]
	public void TheMainMenuShowsAloneAndAsksForItsAd()
	{
		CacheAdMediation(row => { });
		Start();
		Assert.True(Shown("MainMenu"));
		// Only the main menu is active at start; the header belongs to gameplay.
		Assert.False(Shown("GamePlay") || Shown("Store") || Shown("GoToMainMenu") || Shown("Header"));
		Assert.Equal(GameManager.GameState.MainMenu, Game.currentState);
		Assert.Contains("Admob shows BANNER", output.ToString());
	}

	[Fact]
	public void PushGamePlayClicksAndShowsTheGameWithItsHeader()
	{
		Start();
		Press("MainMenu PushGamePlay");
		Assert.Contains("OneShot plays once Click", output.ToString());
		Assert.True(Shown("GamePlay") && Shown("Header"));
		Assert.False(Shown("MainMenu"));
		Assert.Equal(GameManager.GameState.GamePlay, Game.currentState);
		Assert.Equal(GameManager.GameState.MainMenu, Game.previousState);
	}

	[Fact]
	public void TheStoreGoesBackAndPopsToTheMainMenu()
	{
		Start();
		Press("MainMenu OpenStore");
		Assert.True(Shown("Store"));
		Press("Store BackBtnCallBack");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("Store"));

		Press("MainMenu PushGamePlay");
		// PushMenu stacks the store over gameplay. Store MainMenu then clears both, stops the
		// music and leaves HeaderParent at sibling index 4.
		Press("MenuManager PushMenu Store");
		Press("Store MainMenu");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("Store") || Shown("GamePlay") || Shown("Header"));
		Assert.Contains("SoundManager stops", output.ToString());
		Transform headerParent = Engine.Find("HeaderParent").transform;
		Assert.Equal(4, headerParent.GetSiblingIndex());

		output.GetStringBuilder().Clear();
		// Asked again while already on the main menu, it prints nothing at all.
		Press("Store MainMenu");
		Assert.Equal("", output.ToString());
	}

	[Fact]
	public void RateAndMoreGamesOpenTheirPages()
	{
		Start();
		Press("MainMenu RateApp");
		Press("MainMenu MoreGames");
		Assert.Contains("Application.OpenURL market://details?id=" + Application.bundleIdentifier, output.ToString());
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/dev?id=", output.ToString());
	}

	[Fact]
	public void BackGrowsTheQuitPopupOnceAndItsButtonsAnswer()
	{
		Start();
		Transform popup = Engine.Find("QuitPopup").transform;
		// Escape grows the popup from zero to full size over 0.5 s, so it is about halfway after
		// 0.25 s.
		Press("key Escape");
		Press("wait 0.25");
		Assert.Equal(0.5f, popup.localScale.x, 0.05f);
		Press("wait 0.25");
		Assert.Equal(Vector3.one, popup.localScale);
		// A second Escape while the popup is open starts no new tween.
		Press("key Escape");
		Assert.Null(popup.GetComponent<iTween>());
		Press("MainMenu OnQuitNoButtonClicked");
		Assert.Equal(Vector3.zero, popup.localScale);
		Assert.False(Engine.hasQuit);
		Press("MainMenu OnQuitYesButtonClicked");
		Assert.True(Engine.hasQuit);
	}

	[Fact]
	public void BackQuitsAtOnceWithoutAQuitPopup()
	{
		Start();
		Get<MainMenu>("MainMenu").quitPopup = null;
		Press("key Escape");
		Assert.True(Engine.hasQuit);
	}

	[Fact]
	public void TheGoToMainMenuDialogClosesAloneOrWithTheGame()
	{
		Start();
		Press("MainMenu PushGamePlay");
		Press("MenuManager PushMenu GoToMainMenu");
		Assert.True(Shown("GoToMainMenu"));
		// Back_No closes only the dialog; Back_yes also closes gameplay and stops the music.
		Press("GoToMainMenu Back_No");
		Assert.True(Shown("GamePlay"));
		Assert.False(Shown("GoToMainMenu"));

		Press("MenuManager PushMenu GoToMainMenu");
		Press("GoToMainMenu Back_yes");
		Assert.True(Shown("MainMenu"));
		Assert.False(Shown("GoToMainMenu") || Shown("GamePlay"));
		Assert.Contains("SoundManager stops", output.ToString());
	}

	[Fact]
	public void PauseHoldsInvokesAndTweensAndASecondManagerRemovesItself()
	{
		Start();
		Press("GameManager PauseGame");
		Assert.Equal(0, Time.timeScale);
		Press("GameManager makeUIDirtyState");
		Press("key Escape");
		// At time scale 0, three seconds of waiting neither clears the dirty flag nor grows the
		// popup; once unpaused, both happen within two seconds.
		Press("wait 3");
		Assert.True(Game.isUIStateDirty);
		Assert.Equal(Vector3.zero, Engine.Find("QuitPopup").transform.localScale);
		Press("GameManager UnPauseGame");
		Assert.Equal(1, Time.timeScale);
		Press("wait 2");
		Assert.False(Game.isUIStateDirty);
		Assert.Equal(Vector3.one, Engine.Find("QuitPopup").transform.localScale);

		GameManager first = Game;
		GameObject second = new GameObject("SecondGameManager");
		second.tag = "GameManager";
		second.AddComponent<GameManager>();
		// A second object tagged GameManager destroys itself on its next frame, so the first stays
		// the instance; a destroyed Unity object tests false.
		Engine.Frame();
		Assert.False(second);
		Assert.Same(first, Game);
	}
}
