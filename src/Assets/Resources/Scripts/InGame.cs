/*
 * Provides the in-game buttons for replay, level select, rewarded skip and ad counting, and pulses
 * the skip button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;
using DG.Tweening;

public class InGame : MonoBehaviour
{
    public TextMeshProUGUI lvltxt;
    public GameObject skipbutton;
    void Start()
    {
        // This replaces the assigned reference with whichever active TextMeshProUGUI
        // FindObjectOfType returns.
        lvltxt = FindObjectOfType<TextMeshProUGUI>();
        lvltxt.text = "LEVEL - " + SceneManager.GetActiveScene().name ;

        skipbutton.transform.DOScale(1.1f, 1f).SetEase(Ease.Flash).SetLoops(-1,LoopType.Yoyo);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ReplayButton()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        AdmobInterface.instance.ShowInterstitialIE();
    }

    public void LevelSelect()
    {
        SceneManager.LoadScene("LevelSelect");
    }

    public void Skipfunction()
    {
        AdmobInterface.instance.ShowRewardVideo(SkinLevel);
    }
    public void SkinLevel()
    {
        if (SceneManager.GetActiveScene().buildIndex >= 100)
        {
            SceneManager.LoadScene(1);
        }
        else
        {
            // Saves the higher of the stored level and the current build index, then loads the
            // next scene. For example, stored 5 and index 7 saves 7 and loads index 8.
            PlayerPrefs.SetInt("LEVEL - ", Mathf.Max(PlayerPrefs.GetInt("LEVEL - ", 1), SceneManager.GetActiveScene().buildIndex));
            SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex + 1));
        }
    }
	
	    public void Test()
    {
        // Increments the stored level, then loads one past it: stored 3 becomes 4, and index 5 is
        // loaded.
        PlayerPrefs.SetInt("LEVEL - ", PlayerPrefs.GetInt("LEVEL - ", 1) + 1);
        SceneManager.LoadScene(PlayerPrefs.GetInt("LEVEL - ", 1) + 1);
    }


    public void levelfail_ads()
    {
        PlayerPrefs.SetInt("Levelfailads", PlayerPrefs.GetInt("Levelfailads", 0) + 1);
        // Shows an interstitial every third call and resets the count, so calls 1 and 2 only count
        // up.
        if(PlayerPrefs.GetInt("Levelfailads")>=3)
        {
            AdmobInterface.instance.ShowInterstitialIE();
            PlayerPrefs.SetInt("Levelfailads", 0);
        }
    }
}
