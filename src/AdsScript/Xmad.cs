/*
 * Bridges Unity to an Android Java object that shows and hides several ad formats. Start keeps one
 * instance across scenes, gets the Java object from a static GetInstance call, and hands it all
 * the ID fields in one Init call. It then schedules the feed, interstitial and reward preloads at
 * 0.5 s, 1 s and 1.5 s. Each public method forwards one named call to that object and does nothing
 * while it is null, as on every non-Android platform.
 */
using UnityEngine;

public class Xmad : MonoBehaviour
{
    /// <summary>
    /// Set by the first instance whose Start runs; later copies destroy their GameObject.
    /// </summary>
    public static Xmad instance;
    AndroidJavaClass jc;
    AndroidJavaObject jo;
    /// <summary>
    /// Set by Show_Reward and run by TestBackCall; each Show_Reward replaces the previous callback.
    /// </summary>
    private System.Action backCall;
    /// <summary>
    /// These eleven strings go to the Java Init call by position, in the order they are listed
    /// there, so reordering that argument list changes which ID lands where.
    /// </summary>
    private string APP_ID_id = "YOUR_APP_ID";
    private string VSplash_id = "0";
    private string HSplash_id = "0";
    private string VInterstitial_id = "YOUR_INTERSTITIAL_ID";
    private string HInterstitial_id = "0";
    private string NewsFeed_id = "0";
    private string Banner_id = "YOUR_BANNER_ID";
    private string VRewardVideo_id = "YOUR_REWARD_VIDEO_ID";
    private string HRewardVideo_id = "0";
    private string Float_id = "0";
    private string TEMPLATE_id = "0";

    void Start()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        {
            Destroy(transform.gameObject);
        }

        //获取java对象
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.norralor.miad.MainActivity");
            // This GameObject's name is passed to the Java side, so renaming the object changes
            // what it receives.
            jo = jc.CallStatic<AndroidJavaObject>("GetInstance", gameObject.name);
            jo.Call("Init", APP_ID_id, VSplash_id, HSplash_id, VInterstitial_id, HInterstitial_id, NewsFeed_id, Banner_id, VRewardVideo_id, HRewardVideo_id, Float_id, TEMPLATE_id);
        }
        // Invoke looks methods up by string, so renaming Init_Feed, Init_inters or Init_Reward
        // would stop these preloads without any compile error.
        Invoke("Init_Feed", 0.5f);
        Invoke("Init_inters", 1f);
        Invoke("Init_Reward", 1.5f);

    }

    //横幅
    public void Banner() {
        if (jo!=null)
        {
            jo.Call("Banner");
            Debug.Log("ad banner");
        }
    }

    public void Hid_Banner()
    {
        if (jo != null)
        {
            jo.Call("Hid_Banner");
            Debug.Log("ad banner");
        }
    }

    //浮窗
    public void Show_Float()
    {
        if (jo != null)
        {
            jo.Call("AdFloat");
            Debug.Log("ad banner");
        }
    }

    public void Hid_Float()
    {
        if (jo != null)
        {
            jo.Call("Hid_Float");
            Debug.Log("ad banner");
        }
    }

    //模板
    public void Show_Template()
    {
        if (jo != null)
        {
            jo.Call("Template");
            Debug.Log("ad Show_Template");
        }
    }

    public void Hid_Template()
    {
        if (jo != null)
        {
            jo.Call("Hid_Template");
            Debug.Log("ad banner");
        }
    }


    //信息流
    public void Init_Feed()
    {
        if (jo != null)
        {
            jo.Call("Init_Feed");
            Debug.Log("ad Init_Feed");
        }
    }

    public void Show_Feed()
    {
        if (jo != null)
        {
            jo.Call("Show_Feed");
            Debug.Log("ad Show_Feed");
        }
    }

    public void Hid_Feed()
    {
        if (jo != null)
        {
            jo.Call("Hid_Feed");
            Debug.Log("ad Hid_Feed");
        }
    }

    //插屏
    public void Init_inters()
    {
        if (jo != null)
        {
            jo.Call("Init_V_inters");
            Debug.Log("ad Init_inters");
        }
    }

    public void Show_inters()
    {
        if (jo != null)
        {
            jo.Call("Show_V_inters");
            Debug.Log("ad Show_inters");
        }
    }

    public void Hid_inters()
    {
        if (jo != null)
        {
            jo.Call("Hid_V_inters");
            Debug.Log("ad Hid_inters");
        }
    }

    //激励视频
    public void Init_Reward()
    {
        if (jo != null)
        {
            // Unlike the other Init calls, this one also passes the GameObject name.
            jo.Call("Init_V_Reward", gameObject.name);
            Debug.Log("ad Init_Reward");
        }
    }

    public void Show_Reward(System.Action back)
    {
        if (jo != null)
        {
            // The callback is stored only when the Java object exists, so on other platforms it is
            // dropped and never runs.
            backCall = back;
            jo.Call("Show_V_Reward");
            Debug.Log("ad Show_Reward");
        }
    }

    public void Hid_Reward()
    {
        if (jo != null)
        {
            jo.Call("Init_H_Reward");
            Debug.Log("ad Hid_Reward");
        }
    }

    /// <summary>
    /// Runs the callback last stored by Show_Reward; it is not cleared afterwards, so a second call
    /// runs it again.
    /// </summary>
    public void TestBackCall() {
        backCall();
        Debug.Log("aaaaaaaaaaaa");
    }
}
