/*
 * Leaderboard collection kinds are numbered from 1, so a default value of 0 matches neither
 * member.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardCollection
	{
		Public = 1,
		Social = 2
	}
}
