// Stand-in for the Google Mobile Ads service (GoogleMobileAds.Api): reaches no network and shows no
// ad; it logs what it is asked for.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize("Banner");
		readonly string size;
		AdSize(string size) { this.size = size; }
		public override string ToString() => size;
	}

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) =>
			Debug.Log("ads: banner " + adUnitId + ", size " + adSize + ", position " + position);
		public void LoadAd(AdRequest request) => Debug.Log("ads: banner loaded");
		public void Show() => Debug.Log("ads: banner shown");
		public void Destroy() => Debug.Log("ads: banner destroyed");
	}

	/// <summary>Shown only once it has loaded.</summary>
	public class InterstitialAd
	{
		bool loaded;
		public InterstitialAd(string adUnitId) => Debug.Log("ads: interstitial " + adUnitId);
		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Debug.Log("ads: interstitial loaded");
		}
		public void Show() => Debug.Log(loaded ? "ads: interstitial shown" : "ads: interstitial not loaded, not shown");
	}
}
