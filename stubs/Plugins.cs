// Stand-ins for the plug-ins the scripts import. AppAdvisory.Ads: the ad service; no ad is shown here,
// an interstitial asked for is written as one line and counted. ArabicSupport and DigitalRuby.Tween
// are only imported, never called: an empty namespace each.
using System;

namespace AppAdvisory.Ads
{
    public class AdsManager
    {
        public static AdsManager instance = new AdsManager();
        public int interstitials;
        public void ShowInterstitial()
        {
            interstitials++;
            Console.WriteLine("interstitial asked for");
        }
    }
}

namespace ArabicSupport { }

namespace DigitalRuby.Tween { }
