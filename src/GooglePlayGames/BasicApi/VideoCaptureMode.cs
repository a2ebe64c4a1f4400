/*
 * Video capture modes, with Unknown at -1, so File takes the default value 0.
 */
namespace GooglePlayGames.BasicApi
{
	public enum VideoCaptureMode
	{
		Unknown = -1,
		File = 0,
		Stream = 1
	}
}
