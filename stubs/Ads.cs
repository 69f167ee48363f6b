// Stand-in of the ad service: the "admob"-tagged object that src/ sends its ad requests to. It is kept across scene
// loads and prints each request; it shows no ad.
using UnityEngine;

public class Ads : MonoBehaviour
{
	void Awake() { DontDestroyOnLoad(gameObject); }

	void CacheInterstitialNew() { Request("CacheInterstitialNew"); }

	void ShowVideoAdsAchievement() { Request("ShowVideoAdsAchievement"); }

	void ShowVideoAdsLevelComplete() { Request("ShowVideoAdsLevelComplete"); }

	void ShowAdsGameOver() { Request("ShowAdsGameOver"); }

	void Show_More_Apps() { Request("Show_More_Apps"); }

	void Request(string request) { Debug.Log("ad service: " + request); }
}
