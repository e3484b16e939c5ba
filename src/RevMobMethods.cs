using System.Collections.Generic;

/// <summary>
/// RevMob, with its app id for each platform.
/// </summary>
public class RevMobMethods : AdNetworkMethods
{
	public Dictionary<string, string> appIds = new Dictionary<string, string>();

	protected override string adId
	{
		get
		{
			string appId;
			appIds.TryGetValue("Android", out appId);
			return appId;
		}
	}
}
