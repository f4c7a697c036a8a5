/*
 * Boots the game and handles the Android back key. Before play begins, InitSeccen loads "Init";
 * the persistent instance there gets the current Android activity and then loads "MENU". In
 * Update, the first Escape press shows a toast and starts a 1.5 s reset, and a second press inside
 * that window quits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
/// <summary>
/// 通用脚本，此处执行了返回事件
/// </summary>
public class BdLianYun : MonoBehaviour
{
    public static BdLianYun instance;
    AndroidJavaClass jc;
    AndroidJavaObject jo;
    //捕获返回键次数
    static int escapeTimes;

    void Start()
    {

        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (instance != this)
        { Destroy(transform.gameObject); }
        if (Application.platform == RuntimePlatform.Android)
        {
            jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        }
        SceneManager.LoadScene("MENU");
    }
    /// <summary>
    /// 确保游戏是从初始场景开始加载.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    public static void InitSeccen()
    {
        // The attribute makes Unity call this once at startup, so play always restarts from Init
        // whatever scene the build opens with.
        SceneManager.LoadScene("Init");
    }

    void Update()
    {
        /*点击返回两次退出*/
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (jo != null && escapeTimes == 0)
            {
                jo.Call("makeToast", "再次按下返回退出!");
            }
            // Example: a press at 0 s sets the count to 1; another press before 1.5 s makes it 2
            // and quits, while a later press finds it reset to 0 and only toasts again.
            escapeTimes += 1;

            StartCoroutine("Wait");
            if (escapeTimes > 1)
            {

                StopCoroutine("Wait");
                Application.Quit();


            }
        }


    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.5f);
        escapeTimes = 0;
    }

}
