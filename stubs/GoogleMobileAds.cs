// Stand-in for the AdMob plug-in (GoogleMobileAds.Api): an interstitial loads at once, and a shown one must be loaded again.
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd {
		string adUnitId;
		bool loaded;

		public InterstitialAd(string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request) {
			loaded = true;
			Engine.Write("LoadAd " + adUnitId);
		}

		public bool IsLoaded() {
			return loaded;
		}

		public void Show() {
			loaded = false;
			Engine.Write("Show interstitial " + adUnitId);
		}
	}
}
