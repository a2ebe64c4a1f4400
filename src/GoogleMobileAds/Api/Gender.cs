/*
 * Gender values Unknown, Male and Female, numbered 0 to 2 by default.
 */
namespace GoogleMobileAds.Api
{
	public enum Gender
	{
		Unknown,
		Male,
		Female
	}
}
