using System;

namespace GooglePlayGames
{
	// Internal delegate for reporting progress towards achievements.
	internal delegate void ReportProgress(string id, double progress,
	                                          Action<bool> callback);
}
