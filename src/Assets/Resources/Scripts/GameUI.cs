/*
 * Switches the level's UI panels and handles scene navigation by scene name. The static instance
 * is set in Awake so other scripts can reach it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{

    public static GameUI instance;
    public GameObject menu;
    public GameObject ingame;
    public GameObject levelfail;
    public GameObject levelcomplete;
    public  TextMeshProUGUI levelNum;
    private void Awake()
    {
        instance = this;
    }
    
    void Start()
    {
         levelNum.text ="LEVEL - " +SceneManager.GetActiveScene().name;


        // The "once" flag is written by TapToPlay, so after the first tap the menu is skipped on
        // every later load.
        if (PlayerPrefs.GetInt("once",0 )== 1)
        {
            TapToPlay();
        }
        
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

    }
    public void Retry()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void Next()
    {
        // Scene names must parse as integers, or int.Parse throws. For example, after "40" the
        // value becomes 41 and wraps to scene "1".
        int currentlevel = int.Parse(SceneManager.GetActiveScene().name) + 1;
        if(currentlevel.ToString() == "41")
        {
            currentlevel = 1;
        }
        SceneManager.LoadScene(currentlevel.ToString());
    }



    public void TapToPlay()
    {
        menu.SetActive(false);
        ingame.SetActive(true);
        PlayerPrefs.SetInt("once" , 1);
        
    }
    public void LevelCompleted()
    {
        levelcomplete.SetActive(true);
        levelfail.SetActive(false);
        ingame.SetActive(false);
        // This needs LevelComplete.instance to be set by its Awake; it bumps the completion ad
        // counter.
        Invoke("ParticleEffect" , 0.5f);
        LevelComplete.instance.AdsComplete();
    }
    public void LevelFailed()
    {
        levelcomplete.SetActive(false);
        levelfail.SetActive(true);
        ingame.SetActive(false);
        AdmobInterface.instance.ShowInterstitialIE();
    }



    void ParticleEffect()
    {
    }

    public void PrivacyPolicy()
    {
    }

}
