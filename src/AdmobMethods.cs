/// <summary>
/// AdMob, with the ad unit id that the server gives for this kind of ad.
/// </summary>
public class AdmobMethods : AdNetworkMethods
{
	public string androidID;

	protected override string adId
	{
		get { return androidID; }
	}
}
