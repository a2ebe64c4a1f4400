using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Client for AdLoader
	/// </summary>
	public interface IAdLoaderClient
	{
		/// <summary>
		/// LoadAd returns nothing, so load failures and loaded ads arrive only through these
		/// events.
		/// </summary>
		event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

		/// <summary>
		/// Loads an ad.
		/// Depending on the ad format,
		/// this will either call back an <see cref="ICustomNativeTemplateClient"/>.
		/// </summary>
		/// <param name="request">Ad request for loading ad.</param>
		void LoadAd(AdRequest request);
	}
}
