// Stand-in for the Adunion4Unity ad SDK: it shows no ads, it prints what it would show.
using System;

public class Adunion4Unity
{
    private static Adunion4Unity instance;

    public static Adunion4Unity Instance => instance ??= new Adunion4Unity();
    internal static void Reset() => instance = null;

    public void linkTo(string name) => Console.WriteLine("ad sdk: link to " + name);
    public void showInterstitialAd(string place) => Console.WriteLine("ad sdk: interstitial ad at " + place);
    public void destroy() => Console.WriteLine("ad sdk: destroyed");
}
