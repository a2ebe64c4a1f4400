/*
 * Placement values with fixed integers, so casting a member always yields 48, 80, 3, 5 or 1.
 */
namespace GooglePlayGames.BasicApi
{
	public enum Gravity
	{
		TOP = 48,
		BOTTOM = 80,
		LEFT = 3,
		RIGHT = 5,
		CENTER_HORIZONTAL = 1
	}
}
