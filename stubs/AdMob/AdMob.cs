// Stand-in for the banner-ad plugin: an ad service, not rebuilt. Each ad keeps and prints whether it shows.
using UnityEngine;

public class AndroidAdMobBanner : MonoBehaviour {
	public bool showing;

	public void ShowBanner() { showing = true; Engine.Log("banner shown"); }

	public void HideBanner() {
		if (showing) Engine.Log("banner hidden");
		showing = false;
	}
}

public class AndroidAdMobBannerInterstitial : MonoBehaviour {
	public int shown;

	public void ShowBanner() { shown++; Engine.Log("full-screen ad shown"); }
}
