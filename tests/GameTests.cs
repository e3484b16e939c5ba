/*
 * Checks the GameConfiguration and SoundManager commands sent through Press, then reads textures,
 * particle state, saved coins, the coin label and the music clip.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : SceneTest
{
	[Fact]
	public void DressAndEffectsChangeWhatTheButtonNames()
	{
		Start();
		GameConfiguration configuration = GameConfiguration.Instance;
		// ChangeDress counts from one: 2 puts the second dress texture on both dress materials and
		// the second shoes texture on the shoes.
		Press("GameConfiguration ChangeDress 2");
		Assert.Same(configuration.dress[1], configuration.dressMesh.materials[0].mainTexture);
		Assert.Same(configuration.dress[1], configuration.dressMesh.materials[1].mainTexture);
		Assert.Same(configuration.shoes[1], configuration.shoesMesh.materials[0].mainTexture);
		Press("GameConfiguration SetEffects true");
		Assert.All(configuration.particle, particle => Assert.True(particle.isPlaying));
		Press("GameConfiguration SetEffects false");
		Assert.All(configuration.particle, particle => Assert.False(particle.isPlaying));
	}

	[Fact]
	public void FundsAreSavedShownAndNeverBelowZero()
	{
		Start();
		Press("GameConfiguration AddFunds 1234567");
		Assert.Equal(1234567, PlayerPrefs.GetInt("GameConfiguration_coins"));

		// The reset drops the scene but keeps PlayerPrefs, so the rebuilt label shows the saved
		// coins as "$1,234,567".
		Engine.Reset();
		Start();
		Assert.Equal("$1,234,567", Get<Text>("CoinsLabel").text);
		// Deducting more than is held clamps the balance at 0 instead of going negative.
		Press("GameConfiguration DetectFunds 2000000");
		Assert.Equal(0, GameConfiguration.Instance.Coins);
		Assert.Equal("$0", Get<Text>("CoinsLabel").text);
	}

	[Fact]
	public void MusicButtonsPlayAndStopWhatTheyName()
	{
		Start();
		AudioSource music = Get<AudioSource>("SoundManager");
		Press("SoundManager Play_BGM");
		Assert.Equal("BGM_1", music.clip.name);
		Press("SoundManager Switch_BGM_3");
		Assert.Equal("BGM_3", music.clip.name);
		Assert.True(music.isPlaying);
		Press("SoundManager Stop_BGM");
		Assert.False(music.isPlaying);
		Press("SoundManager Play_Click");
		Assert.Contains("OneShot plays once Click", output.ToString());

		// Without the music pack, SwitchBGM leaves BGM_3 playing rather than moving on.
		Press("SoundManager SwitchBGM");
		Assert.Equal("BGM_3", music.clip.name);
		Assert.True(music.isPlaying);
	}

	[Fact]
	public void WithThePackSwitchBgmCyclesAndTheLastTrackIsRestored()
	{
		Start();
		AudioSource music = Get<AudioSource>("SoundManager");
		Press("SoundManager BuyAllBGMS");
		Press("SoundManager SwitchBGM");
		Assert.Equal("BGM_2", music.clip.name);
		Press("SoundManager SwitchBGM");
		Assert.Equal("BGM_3", music.clip.name);
		Press("SoundManager SwitchBGM");
		Assert.Equal("BGM_1", music.clip.name);
		// The fourth switch wraps back to BGM_2; after a restart currentMusic is 2 and the pack
		// still lets the next switch reach BGM_3.
		Press("SoundManager SwitchBGM");

		Engine.Reset();
		Start();
		Assert.Equal(2, SoundManager.Instance.currentMusic);
		Press("SoundManager SwitchBGM");
		Assert.Equal("BGM_3", Get<AudioSource>("SoundManager").clip.name);
	}
}
