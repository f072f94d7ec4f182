// Stand-ins for the SDK types that the interface files in src/Facebook and src/Com name and no
// file holds: the Facebook SDK's access token and the Google Play services API types. Plain
// classes, so that those files compile.
namespace Facebook.Unity
{
    public class AccessToken
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
