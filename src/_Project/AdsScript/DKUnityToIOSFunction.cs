/*
 * Receives iOS messages by method name and forwards them to DKListener; the object survives scene
 * loads.
 */
using UnityEngine;

/// <summary>
/// 用于接收来自IOS端的事件
/// 不要改名或修改方法名！！
/// </summary>
public class DKUnityToIOSFunction : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }

    public void OnBannerReceivedAd()
    {
        DKListener.OnBannerReceivedAd();
    }

    public void OnVideoAdsReady(string str)
    {
        DKListener.OnVideoAdsReady();
    }

    public void OnVideoAdsCompleted(string str)
    {
        int rewardAmount = 4;
        // TryParse sets the value to 0 on failure, not 4, so a non-numeric string gives code 0.
        int.TryParse(str, out rewardAmount);
        DKListener.OnVideoAdsCompleted(rewardAmount);
    }
}
