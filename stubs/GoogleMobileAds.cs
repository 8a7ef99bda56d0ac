// Stand-in for two types of the Google Mobile Ads plugin for Unity, which no registry serves:
// the ads interfaces name them, nothing calls any of their members, and no ad is ever shown.
namespace GoogleMobileAds.Api {

	public class AdSize {
	}

	public class AdRequest {
	}
}
