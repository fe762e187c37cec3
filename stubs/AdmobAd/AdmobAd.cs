// Stand-in for the AdmobAd banner plug-in: it serves no ad. It keeps whether a banner is shown, of
// what type and where, and prints each change.
using System;

public class AdmobAd
{
    public enum BannerAdType { SmartBanner }
    public enum AdLayout { Bottom }

    static readonly AdmobAd instance = new AdmobAd();

    public bool bannerShown { get; private set; }
    public BannerAdType bannerType { get; private set; }
    public AdLayout bannerLayout { get; private set; }

    public static AdmobAd Instance()
    {
        return instance;
    }

    public void LoadBannerAd(BannerAdType type, AdLayout layout)
    {
        bannerShown = true;
        bannerType = type;
        bannerLayout = layout;
        Console.WriteLine("banner " + type + " at " + layout + " shown");
    }

    public void DestroyBannerAd()
    {
        bannerShown = false;
        Console.WriteLine("banner removed");
    }
}
