/// <summary>
/// ShowAd passes the SDK network name Kidoz and ad id Default.
/// </summary>
public class KidozMethods : AdNetworkMethods
{
}
