/// <summary>
/// ShowAd passes the SDK network name Chartboost and ad id Default.
/// </summary>
public class ChartboostMethods : AdNetworkMethods
{
}
