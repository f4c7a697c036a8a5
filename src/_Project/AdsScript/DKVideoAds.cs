/*
 * Rewarded-video API. On iPhone it calls native load, ready and show functions. Elsewhere Load
 * raises VideoAdsReady at once, IsReady always returns true, and Show raises VideoAdsCompleted
 * with code 0 at once, so the whole loop runs synchronously in the editor.
 */
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
///广告接口，跨平台打包使用正常调用脚本，打包ios时使用OC的方法
/// </summary>
public class DKVideoAds
{
    [DllImport("__Internal")]
    private static extern void _load();

    [DllImport("__Internal")]
    private static extern bool _isReady();

    [DllImport("__Internal")]
    private static extern void _show();

    /// <summary>
    /// 加载视频广告
    /// </summary>
    public static void Load()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _load();
        }
        else
        {
            Debug.Log("加载视频广告");
            Debug.LogWarning("开发中自动触发视频广告准备就绪（无延迟），实际在手机上会有等待！");
            DKListener.OnVideoAdsReady();
        }
    }

    /// <summary>
    /// 是否已准备好
    /// </summary>
    /// <returns></returns>
    public static bool IsReady()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return _isReady();
        }
        return true;
    }

    /// <summary>
    /// 显示视频广告
    /// </summary>
    public static void Show()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _show();
        }
        else
        {
            Debug.Log("显示视频广告");
            Debug.LogWarning("开发中自动触发视频广告播放回调（无延迟），实际在手机上会根据真正的播放情况触发！");
            // The event fires inside Show, so a handler that calls Load again, such as
            // AdmobInterface.reward, runs that load before Show returns.
            DKListener.OnVideoAdsCompleted(0);
        }
    }
}
