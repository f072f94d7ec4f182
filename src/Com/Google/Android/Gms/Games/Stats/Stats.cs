/*
 * Contracts for loading player stats: loadPlayerStats takes a GoogleApiClient and a bool and
 * returns a PendingResult, and Stats_LoadPlayerStatsResult adds PlayerStats to a Result's Status.
 */
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
	public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
	{
		Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
	}
	
	public interface Stats 
	{
		Com.Google.Android.Gms.Common.Api.PendingResult<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}
