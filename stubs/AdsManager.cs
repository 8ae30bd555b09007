// Stand-in for the game's ad service, not the service itself: no ad is shown; each call prints one
// line, `ad: NAME`, with its argument where there is one.
using System;
using System.Runtime.CompilerServices;

public enum AdsTypeAndDefaultSetting
{
    Pause,
    levelcomplete
}

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    static void Say(object argument = null, [CallerMemberName] string call = null) =>
        Console.WriteLine(argument == null ? $"ad: {call}" : $"ad: {call} {argument}");

    public void ShowAdmobSmallBannerTopLeft() => Say();
    public void ShowAdmobSmallBannerTopRight() => Say();
    public void HideAdmobSmallBannerAtTopLeft() => Say();
    public void HideAdmobSmallBannerAtTopRight() => Say();
    public void ShowAdmobLargeBannerAtBottomLeft() => Say();
    public void ShowAdmobLargeBannerAtBottomRight() => Say();
    public void HideAdmobLargeBannerAtBottomLeft() => Say();
    public void HideAdmobLargeBannerAtBottomRight() => Say();
    public void ShowUnityVungleFB_IntersitialAds() => Say();
    public void ShowLevelFailedAds() => Say();
    public void ShowLevelPauseCompleteQuitAds(AdsTypeAndDefaultSetting type) => Say(type);
}
