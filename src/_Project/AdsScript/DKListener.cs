/*
 * Static event hub with three events. The native receiver and the non-iOS branches of DKAdUtils
 * and DKVideoAds call the On methods, which raise the matching event only when it has subscribers,
 * so raising with none does nothing.
 */
using UnityEngine;

/// <summary>
/// 广告回调事件
/// </summary>
public class DKListener
{

    public delegate void BannerReceivedHandler(); //横幅广告

    public delegate void VideoAdsReadyHandler();//视频准备就绪

    public delegate void VideoAdsCompletedHandler(int code);//视频播放完成

    public static event BannerReceivedHandler BannerReceivedEvent;

    public static void OnBannerReceivedAd()
    {
        if (BannerReceivedEvent != null)
        {
            BannerReceivedEvent();
        }
    }

    public static event VideoAdsReadyHandler VideoAdsReadyEvent;

    public static void OnVideoAdsReady()
    {
        if (VideoAdsReadyEvent != null)
        {
            VideoAdsReadyEvent();
        }
    }

    public static event VideoAdsCompletedHandler VideoAdsCompletedEvent;

    public static void OnVideoAdsCompleted(int code)
    {
        if (VideoAdsCompletedEvent != null)
        {
            // The code passes through unchanged to subscribers such as AdmobInterface.reward.
            VideoAdsCompletedEvent(code);
        }
    }

}
