using System.Collections.Generic;

namespace GoogleMobileAds.Common
{
	/// <summary>
	/// Gives access to a loaded custom native template ad, read asset by asset through string keys.
	/// </summary>
	public interface ICustomNativeTemplateClient
	{
		/// <summary>
		/// Gets the id of the CustomNativeTemplate ad.
		/// </summary>
		/// <returns>The template identifier.</returns>
		string GetTemplateId();

		/// <summary>
		/// Gets the image  for the given key.
		/// </summary>
		/// <returns>Image as a byte array</returns>
		/// <param name="key">Key.</param>
		byte[] GetImageByteArray(string key);

		/// <summary>
		/// Asset names usable as keys for GetText and GetImageByteArray and for PerformClick.
		/// </summary>
		List<string> GetAvailableAssetNames();

		string GetText(string key);

		void PerformClick(string assetName);

		void RecordImpression();
	}
}
