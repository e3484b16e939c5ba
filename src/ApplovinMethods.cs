/// <summary>
/// ShowAd passes the SDK network name Applovin and ad id Default.
/// </summary>
public class ApplovinMethods : AdNetworkMethods
{
}
