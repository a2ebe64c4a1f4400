/*
 * Interface for an API result object that reports its outcome through getStatus.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	public interface Result
	{
		Status getStatus();
	}
}
