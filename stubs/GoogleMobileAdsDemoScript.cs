// Stand-in for the AdMob banner script GoogleMobileAdsDemoScript (an ad service, not rebuilt here): no ad is
// fetched; the banner only says on the log when it is shown or hidden.
using UnityEngine;

public class GoogleMobileAdsDemoScript
{
	public static BannerView bannerView;

	public static void RequestBanner()
	{
		bannerView = new BannerView();
	}
}

public class BannerView
{
	// One banner place on the screen, whichever request filled it.
	static bool shown;

	public void Show() => Set(true);

	public void Hide() => Set(false);

	static void Set(bool value)
	{
		if (shown != value)
			Engine.Log(value ? "banner shown" : "banner hidden");
		shown = value;
	}
}
