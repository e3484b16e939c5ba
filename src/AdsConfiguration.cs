/// <summary>
/// The server's adNetwork field: for each kind of ad, its slots, each a comma-separated list of
/// network codes in the order they are tried.
/// </summary>
public class AdsConfiguration
{
	public Banner banner;
	public Interstitial interstitial;
	public Rewardedvideo rewardedvideo;
	public Nativead nativead;
}

public class Banner
{
	public string slot1;
	public string slot2;
}

public class Interstitial
{
	public string slot1;
	public string slot2;
}

public class Rewardedvideo
{
	public string slot1;
}

public class Nativead
{
	public string slot1;
	public string slot2;
}
