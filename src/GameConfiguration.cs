using UnityEngine;
using UnityEngine.UI;

public class GameConfiguration : MonoBehaviour {

    public GameObject header;
    public Animator character;
    public ParticleSystem[] particle;
    public Texture[] dress;
    public Texture[] shoes;
    public SkinnedMeshRenderer dressMesh;
    public SkinnedMeshRenderer shoesMesh;
    public bool isSoundRunning = false;
	public bool isBGSoundRunning = false;

	private static GameConfiguration _instance;

    public void ChangeDress(int index)
    {
        // index is 1-based, so index 1 selects dress[0] and shoes[0]; both dress material slots
        // get the same texture.
        dressMesh.materials[0].mainTexture = dress[index - 1];
        dressMesh.materials[1].mainTexture = dress[index - 1];
        shoesMesh.materials[0].mainTexture = shoes[index - 1];
    }

    public static GameConfiguration Instance
	{
		get
		{
			// The first access searches the scene and caches the result; it stays null while no
			// GameConfiguration exists.
			if (_instance == null)
			{
				_instance = GameObject.FindObjectOfType<GameConfiguration>();
			}

			return _instance;
		}
	}

    public void SetEffects(bool val)
    {
        // true plays every particle system in the array, false stops every one.
        if (val == true)
        {
            for (int i = 0; i < particle.Length; i++)
            {
                particle[i].Play();
            }
        }
        else
        {
            for (int i = 0; i < particle.Length; i++)
            {
                particle[i].Stop();
            }
        }
    }

    private int coins;
    public Text coinsLabel;

    void Awake()
    {
        if (coinsLabel != null)
        {
            // Reads Coins, which seeds the saved key if it is missing; with a culture that groups
            // by three, 1234567 shows as "$1,234,567" and 0 shows as "$0".
            coinsLabel.text = "$" + string.Format("{0:##,##,###0}", Coins);
        }
    }
    public void ClearHistory()
    {

    }
    public int Coins
    {
        get
        {
            // The key is built from the GameObject's name, so objects with different names keep
            // separate balances.
            if (!PlayerPrefs.HasKey(name + "_coins"))
            {
                PlayerPrefs.SetInt(name + "_coins", 0);
            }
            coins = PlayerPrefs.GetInt(name + "_coins");
            return coins;
        }
        set
        {
            coins = value;
            // Each assignment is written to PlayerPrefs at once and then refreshes the label.
            PlayerPrefs.SetInt(name + "_coins", value);
            if (coinsLabel != null)
            {
                coinsLabel.text = "$" + string.Format("{0:##,##,###0}", Coins);
            }
        }
    }

    public void AddFunds(int amount)
    {
        Coins += amount;
        if (coinsLabel != null)
        {
            coinsLabel.text = "$" + string.Format("{0:##,##,###0}", Coins);
        }
    }

    public void DetectFunds(int amount)
    {
        Coins -= amount;
        // With a balance of 50, DetectFunds(80) first stores -30, then this clamp stores 0.
        if (Coins < 0)
        {
            Coins = 0;
        }
        if (coinsLabel != null)
        {
            coinsLabel.text = "$" + string.Format("{0:##,##,###0}", Coins);
        }
    }
}
