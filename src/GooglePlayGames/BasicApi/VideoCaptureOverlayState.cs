/*
 * Overlay states numbered 1 to 4, with Unknown at -1 and no member at 0.
 */
namespace GooglePlayGames.BasicApi
{
	public enum VideoCaptureOverlayState
	{
		Unknown = -1,
		Shown = 1,
		Started = 2,
		Stopped = 3,
		Dismissed = 4
	}
}
