/*
 * Gives game code one place to request ads and forwards interstitial, banner and rewarded-video
 * requests to the Xmad component set in the Inspector. One instance survives scene loads. A reward
 * reaches the caller through the callback passed to ShowRewardVideo, which Xmad stores. The reward
 * method serves a DKListener flow instead: it runs its own stored callback, starts the next video
 * load and unsubscribes itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// 广告接口管理器
/// </summary>
public class AdmobInterface : MonoBehaviour
{
    public static AdmobInterface instance;
    public string bannerID;
    public string fullID;
    public string videoID;
    public BannerPosition bannerPosition;
    /// <summary>
    /// ABSOLUTE is 0, and 1–9 read a 3×3 screen grid row by row from the top left, so the Inspector
    /// value maps straight to a position.
    /// </summary>
    public enum BannerPosition
    {
        ABSOLUTE = 0,
        TOP_LEFT = 1,
        TOP_CENTER = 2,
        TOP_RIGHT = 3,
        MIDDLE_LEFT = 4,
        MIDDLE_CENTER = 5,
        MIDDLE_RIGHT = 6,
        BOTTOM_LEFT = 7,
        BOTTOM_CENTER = 8,
        BOTTOM_RIGHT = 9,


    }
    /// <summary>
    /// Must be assigned before any Show or Remove call, because those methods call it without a
    /// null check.
    /// </summary>
    public Xmad xmad;
    #region Action
    [Header("Action")]
    public bool IsRewardVideoAvailable = true;
    public bool IsBannerAvailable;
    public bool IsVideoAdsAvailable = true;
    public bool IsFullScreenAvailable = true;
    [HideInInspector]
    public System.Action OnCompletedRewardVideo;
    [HideInInspector]
    public System.Action OnFailedRewardVideo;

    /*AdsFullScreen*/
    [HideInInspector]
    public System.Action OnCompletedFullScreen;

    #endregion
    /*----Delegate----*/
    #region Private
    /*广告计数统计*/
    //视频激励
    public int AdOnVideo = 0;
    //推屏
    public int AdOnFial = 0;
    public int AdTtGdt = 0;
    //移除广告
    bool IsRemoveAds = false;
    /*Reward*/

    private Coroutine maskCoroutine;
    private GameObject loadingMask;
    /*FullScreen*/
    private System.Action backCall;
    private bool isFinished;
    private void Awake()
    {


        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        { Destroy(transform.gameObject); }
        Debug.Log("AdmobInterface");


    }

    /// <summary>
    /// Both callbacks are replaced together, so only the latest pair is kept.
    /// </summary>
    public void RegisterEvent(System.Action OnCompleted, System.Action OnFailed)
    {
        OnCompletedRewardVideo = null;
        OnFailedRewardVideo = null;
        OnCompletedRewardVideo = OnCompleted;
        OnFailedRewardVideo = OnFailed;

    }

    public void RegisterEventFullScreen(System.Action OnCompleted, System.Action OnFailed)
    {
        OnCompletedFullScreen = OnCompleted;


    }

    public void ShowInterstitialIE()
    {
        xmad.Show_inters();

    }

    public void ShowBanner()
    {
        xmad.Banner();
    }

    public void RemoveBanner()
    {
        xmad.Hid_Banner();
    }

    public void ShowRect()
    {

    }

    public void RemoveRect()
    {

    }
    public void onInterstitialEvent(string eventName, string msg)
    {
        print("onInterstitialEvent");
    }

    public GameObject LoadingMask
    {
        get
        {
            return loadingMask;
        }
    }
    /// <summary>
    /// The default code of 0 lets this method match VideoAdsCompletedHandler(int). It runs backCall
    /// at most once by nulling it afterwards, queues the next video load, and removes itself from
    /// VideoAdsCompletedEvent, so a later completion reaches it only if it subscribes again.
    /// </summary>
    public void reward(int code = 0)
    {
        if (backCall != null)
        {
            backCall();
            backCall = null;
        }

        DKVideoAds.Load();
        DKListener.VideoAdsCompletedEvent -= reward;
    }
    /// <summary>
    /// The callback goes through unchanged to Xmad, which keeps it only when its Java object
    /// exists.
    /// </summary>
    public void ShowRewardVideo(System.Action mback)
    {
        xmad.Show_Reward(mback);
    }
    IEnumerator ShowMask()
    {
        yield return new WaitForSeconds(4.0f);
    }
    #endregion
    #region 管理器
    private void onRewardedVideoEvent(string eventName, string msg)
    {

    }
    #endregion
}
