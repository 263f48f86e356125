// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): no network and no ad server. Loading
// marks an ad loaded; a shown ad is printed and, as the viewer closes it at once, raises AdClosed.
using System;

namespace GoogleMobileAds.Api {

public class AdRequest {
    public class Builder {
        public AdRequest Build() => new AdRequest();
    }
}

public class AdSize {
    public static readonly AdSize SmartBanner = new AdSize();
}

public enum AdPosition { Bottom }

public class BannerView {
    readonly string adUnitId;
    bool loaded;

    public BannerView(string adUnitId, AdSize size, AdPosition position) { this.adUnitId = adUnitId; }
    public void LoadAd(AdRequest request) => loaded = true;
    public void Show() => Console.WriteLine(loaded ? "banner ad shown: " + adUnitId : "banner ad not loaded");
    public void Destroy() => Console.WriteLine("banner ad destroyed");
}

public class InterstitialAd {
    readonly string adUnitId;
    bool loaded;
    public event EventHandler<EventArgs> AdClosed;

    public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

    public void LoadAd(AdRequest request) {
        loaded = true;
        Console.WriteLine("interstitial ad loaded");
    }

    public bool IsLoaded() => loaded;

    // A shown ad is used up: it must be loaded again before it shows again.
    public void Show() {
        if (!loaded) return;
        loaded = false;
        Console.WriteLine("interstitial ad shown: " + adUnitId);
        Console.WriteLine("interstitial ad closed");
        AdClosed?.Invoke(this, EventArgs.Empty);
    }

    public void Destroy() => Console.WriteLine("interstitial ad destroyed");
}
}
