using UnityEngine;

/// <summary>
/// Music plays on this object's own AudioSource and the click plays on oneShot. One saved key
/// serves as both the purchase flag and the stored track number.
/// </summary>
public class SoundManager : MonoBehaviour
{
	private static SoundManager _instance;
	/// <summary>
	/// The instance is looked up in the scene the first time it is read. It returns null if no
	/// SoundManager exists.
	/// </summary>
	public static SoundManager Instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = GameObject.FindObjectOfType<SoundManager>();
			}
			return _instance;
		}
	}

	public AudioSource oneShot;
	public AudioClip click;
	public bool canPlayAllMusic;
	public int currentMusic = 1;
	public AudioClip BGM_1;
	public AudioClip BGM_2;
	public AudioClip BGM_3;

	// Use this for initialization
	void Start ()
	{
		// The key existing means the pack was bought, and its value is the last chosen track, 1 to
		// 3.
		if(!PlayerPrefs.HasKey("com.prideto.ballerinaprincess.balldances.pack2"))
		{
			canPlayAllMusic = false;
			currentMusic = 1;
		}
		else
		{
			canPlayAllMusic = true;
			currentMusic = PlayerPrefs.GetInt("com.prideto.ballerinaprincess.balldances.pack2");
		}
	}

	public void Stop_BGM()
	{
		GetComponent<AudioSource>().Stop();
	}

	/// <summary>
	/// The track number is saved only once the pack key exists, so choosing a track never unlocks
	/// the pack.
	/// </summary>
	public void Switch_BGM_1()
	{
		currentMusic = 1;
		//change the audio clip
		GetComponent<AudioSource>().clip = BGM_1;
		//play
		GetComponent<AudioSource>().Play();

		//if its already there
		if(PlayerPrefs.HasKey("com.prideto.ballerinaprincess.balldances.pack2"))
		{
			//store the index of the bgm
			PlayerPrefs.SetInt("com.prideto.ballerinaprincess.balldances.pack2", currentMusic);
		}
	}

	public void Switch_BGM_2()
	{
		currentMusic = 2;
		//change the audio clip
		GetComponent<AudioSource>().clip = BGM_2;
		//play
		GetComponent<AudioSource>().Play();

		//if its already there
		if(PlayerPrefs.HasKey("com.prideto.ballerinaprincess.balldances.pack2"))
		{
			//store the index of the bgm
			PlayerPrefs.SetInt("com.prideto.ballerinaprincess.balldances.pack2", currentMusic);
		}
	}

	public void Switch_BGM_3()
	{
		currentMusic = 3;
		//change the audio clip
		GetComponent<AudioSource>().clip = BGM_3;
		//play
		GetComponent<AudioSource>().Play();

		//if its already there
		if(PlayerPrefs.HasKey("com.prideto.ballerinaprincess.balldances.pack2"))
		{
			//store the index of the bgm
			PlayerPrefs.SetInt("com.prideto.ballerinaprincess.balldances.pack2", currentMusic);
		}
	}

	/// <summary>
	/// The cycle 1 → 2 → 3 → 1 starts from the saved value, not from currentMusic, and the new
	/// index is saved. Without the pack, this replays whatever clip is already set.
	/// </summary>
	public void SwitchBGM()
	{
		if(canPlayAllMusic)
		{
			currentMusic = PlayerPrefs.GetInt("com.prideto.ballerinaprincess.balldances.pack2");

			if(currentMusic == 1)
			{
				currentMusic = 2;
				GetComponent<AudioSource>().clip = BGM_2;
			}
			else if(currentMusic == 2)
			{
				currentMusic = 3;
				GetComponent<AudioSource>().clip = BGM_3;
			}
			else if(currentMusic == 3)
			{
				currentMusic = 1;
				GetComponent<AudioSource>().clip = BGM_1;
			}	
			//store the index of the bgm
			PlayerPrefs.SetInt("com.prideto.ballerinaprincess.balldances.pack2", currentMusic);
		}
		GetComponent<AudioSource>().Play();
	}

	public void Play_BGM()
	{
		currentMusic = 1;
		//change the audio clip
		GetComponent<AudioSource>().clip = BGM_1;
		//play
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Creating the key is what unlocks the pack, now and at each start. It also resets the stored
	/// track to 1.
	/// </summary>
	public void BuyAllBGMS()
	{
		//store the index of the bgm
		PlayerPrefs.SetInt("com.prideto.ballerinaprincess.balldances.pack2", 1);
		canPlayAllMusic = true;
	}

	//the function for the click
	public void Play_Click()
	{
		//play the one shot
		oneShot.PlayOneShot(click);
	}
}
