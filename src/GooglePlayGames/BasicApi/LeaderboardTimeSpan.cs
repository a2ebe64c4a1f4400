/*
 * Leaderboard time ranges numbered 1 to 3, from Daily up to AllTime.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardTimeSpan
	{
		Daily = 1,
		Weekly = 2,
		AllTime = 3
	}
}
