// Stand-in for the ad plug-ins on the object tagged adsObject: no ad network is here, so each
// request that MainMenu sends is only logged.
using UnityEngine;

public class AdsObject : MonoBehaviour {
	void CacheInterstitialNew() { Debug.Log("ad CacheInterstitialNew"); }
	void ShowAdsMainMenu() { Debug.Log("ad ShowAdsMainMenu"); }
	void Show_More_Apps() { Debug.Log("ad Show_More_Apps"); }
	void CacheChartboostStartupAd() { Debug.Log("ad CacheChartboostStartupAd"); }
	void ShowChartboostStartupAd() { Debug.Log("ad ShowChartboostStartupAd"); }
}
