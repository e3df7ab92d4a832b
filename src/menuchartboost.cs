/*
 * Shows a top banner ad when the object starts and destroys it with the object. The three public
 * handlers create, load and show an interstitial kept in Globals, and must run in that order.
 */
using GoogleMobileAds.Api;
using UnityEngine;

public class menuchartboost : MonoBehaviour
{
	GoogleMobileAds.Api.BannerView bannerView;
	string adUnitId = "ca-app-pub-0000000000000000/0000000000";

	void Start () {
		Debug.Log ("klsfs");
		RequestBanner();
	}

	void Update () {
	}

	void OnDestroy () {
		// Depends on Start having created bannerView.
		bannerView.Destroy();
	}

	private void RequestBanner()
	{

		
		
		
		this.bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);

		
		AdRequest request = new AdRequest.Builder().Build();
		this.bannerView.LoadAd(request);

		bannerView.Show();
	}
	public void InitButton(){
		Debug.Log("init");
		Globals.interstitial = new InterstitialAd(adUnitId);
	}
	public void CashButton(){
		Debug.Log("cash");
		Globals.interstitial.LoadAd(new AdRequest.Builder().Build());
	}
	public void ShowButton(){
		Debug.Log("show");
		Globals.interstitial.Show();
	}

}
