/*
 * Drives the level-complete panel with random tag and smiley sprites, an every-third-time
 * interstitial counter, and a Next button that records progress.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour
{
    public static LevelComplete instance;
    public Image mytag;
    public Image smileytag;
    public Sprite[] tags;
    public Sprite[] smileytags;

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
        mytag.sprite = tags[Random.Range(0, tags.Length)];
        mytag.SetNativeSize();

        smileytag.sprite = smileytags[Random.Range(0, smileytags.Length)];
        smileytag.SetNativeSize();
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void AdsComplete()
    {
        // Both GameUI.LevelCompleted and NextButton call this, so a completion followed by Next
        // adds two to the counter.
        PlayerPrefs.SetInt("LevelCompleteads", PlayerPrefs.GetInt("LevelCompleteads", 0) + 1);
        if (PlayerPrefs.GetInt("LevelCompleteads") >= 3)
        {
            AdmobInterface.instance.ShowInterstitialIE();
            PlayerPrefs.SetInt("LevelCompleteads", 0);
        }
    }
    public void NextButton() 
    { 

        if (SceneManager.GetActiveScene().buildIndex >= 100)
        {
            SceneManager.LoadScene(1);
        }
        else
        {

            // As in InGame.SkinLevel, this stores the higher of the saved level and the current
            // index, then loads the next scene; from index 100 upward it returns to scene 1.
            PlayerPrefs.SetInt("LEVEL - ", Mathf.Max(PlayerPrefs.GetInt("LEVEL - ", 1), SceneManager.GetActiveScene().buildIndex));
            SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex + 1));
        }
        AdsComplete();
    }
}
