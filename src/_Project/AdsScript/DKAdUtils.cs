/*
 * Static ad API for banners and interstitials. On iPhone each public method calls one native
 * function linked into the player through DllImport("__Internal"); on every other platform it only
 * logs. Off iOS, both load methods also raise DKListener.OnBannerReceivedAd at once, so banner
 * handlers still run in the editor. The size getters return a fixed 750 by 240. The FK methods
 * mirror the banner ones for a second, separately controlled banner.
 */
using System.Runtime.InteropServices;
using UnityEngine;

/// <summary>
/// 广告接口，跨平台打包使用正常调用脚本，打包ios时使用OC的方法
/// </summary>

public class DKAdUtils
{
    /// <summary>
    /// "__Internal" binds to symbols linked statically into the iOS app, so each extern name must
    /// match its native function exactly; the platform checks keep these calls off other platforms.
    /// </summary>
    [DllImport("__Internal")]
    private static extern void _bannerLoad(bool anchorAtBottom, float posY);
    [DllImport("__Internal")]
    private static extern void _bannerFKLoad(bool anchorAtBottom, float posY);

    [DllImport("__Internal")]
    private static extern void _bannerOffsetX(float offsetX);

    [DllImport("__Internal")]
    private static extern void _bannerRemove();

    [DllImport("__Internal")]
    private static extern void _bannerHide();
    [DllImport("__Internal")]

    private static extern void _bannerShow();
    //大广告
    [DllImport("__Internal")]
    private static extern void _bannerFKRemove();

    [DllImport("__Internal")]
    private static extern void _bannerFKHide();
    [DllImport("__Internal")]

    private static extern void _bannerFKShow();

    [DllImport("__Internal")]
    private static extern float _getBannerWidth();

    [DllImport("__Internal")]
    private static extern float _getBannerHeight();

    [DllImport("__Internal")]
    private static extern void _interstitialLoad();

    [DllImport("__Internal")]
    private static extern void _interstitialShow();

    /// <summary>
    /// 加载横幅广告
    /// </summary>
    /// <param name="anchorAtBottom">横幅广告贴屏幕上方还是下方，true：下方</param>
    /// <param name="posY">横幅广告距离上下方多少像素</param>
    public static void BannerLoad(bool anchorAtBottom, float posY)
    {
        // Only iPhone takes the native path; Android and the editor both take the logging branch.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _bannerLoad(anchorAtBottom, posY);
        }
        else
        {
            Debug.LogFormat("加载横幅广告：{0}，距离：{1}px", anchorAtBottom ? "底部" : "顶部", posY);
            // The event is raised synchronously, so its handlers run before BannerLoad returns.
            DKListener.OnBannerReceivedAd();
        }
    }
    public static void BannerFKLoad(bool anchorAtBottom, float posY)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _bannerFKLoad(anchorAtBottom, posY);
        }
        else
        {
            // The log text is the same as BannerLoad's, so the log cannot tell the two loads
            // apart.
            Debug.LogFormat("加载横幅广告：{0}，距离：{1}px", anchorAtBottom ? "底部" : "顶部", posY);
            DKListener.OnBannerReceivedAd();
        }
    }

    /// <summary>
    /// 设置横幅广告的X轴偏移，只对GDT广告有效，需要通过banner_growth后台控制开启
    /// </summary>
    /// <param name="offsetX"></param>
    public static void BannerOffsetX(float offsetX)
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _bannerOffsetX(offsetX);
        }
        else
        {
            // Off iOS the offset is only logged and not stored anywhere.
            Debug.LogFormat("设置横幅广告X轴偏移：{0}px", offsetX);
        }
    }

    /// <summary>
    /// 移除横幅广告
    /// </summary>
    public static void BannerRemove()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _bannerRemove();
        }
        else
        {
            Debug.Log("移除横幅广告");
        }
    }

    /// <summary>
    /// 隐藏横幅广告
    /// </summary>
    public static void BannerHide()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _bannerHide();
        }
        else
        {
            Debug.Log("隐藏横幅广告");
        }
    }

    /// <summary>
    /// 显示横幅广告
    /// </summary>
    public static void BannerShow()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _bannerShow();
        }
        else
        {
            Debug.Log("显示横幅广告");
        }
    }
    //FANKUAI
    public static void BannerFKRemove()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _bannerFKRemove();
        }
        else
        {
            Debug.Log("移除横幅广告");
        }
    }

    /// <summary>
    /// 隐藏横幅广告
    /// </summary>
    public static void BannerFKHide()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _bannerFKHide();
        }
        else
        {
            Debug.Log("隐藏横幅广告");
        }
    }

    /// <summary>
    /// 显示横幅广告
    /// </summary>
    public static void BannerFKShow()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _bannerFKShow();
        }
        else
        {
            Debug.Log("显示横幅广告");
        }
    }

    /// <summary>
    /// 获取横幅广告宽度
    /// </summary>
    /// <returns></returns>
    public static float GetBannerWidth()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return _getBannerWidth();
        }
        // Without the native call the width is fixed at 750, so layout code still gets a usable
        // size in the editor.
        return 750;
    }

    /// <summary>
    /// 获取横幅广告高度
    /// </summary>
    /// <returns></returns>
    public static float GetBannerHeight()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return _getBannerHeight();
        }
        // The fixed height of 240 pairs with the 750 width above.
        return 240;
    }
    
    /// <summary>
    /// 加载插屏广告
    /// </summary>
    public static void InterstitialLoad()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _interstitialLoad();
        }
        else
        {
            Debug.Log("加载插屏广告");
        }
    }

    /// <summary>
    /// 显示插屏广告
    /// </summary>
    public static void InterstitialShow()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _interstitialShow();
        }
        else
        {
            // Off iOS nothing is shown and no listener event fires for interstitials, unlike the
            // banner load path.
            Debug.Log("显示插屏");
        }
    }
}
