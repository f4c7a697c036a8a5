/*
 * Animates the title screen and advances to the next build index, showing a banner ad.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class Menu : MonoBehaviour
{
    public static Menu instance;
    public Image title, tapToStart;
    void Start()
    {
        title.DOFade(1, 2f).SetEase(Ease.OutBounce);
        // The pulse repeats forever; each loop restarts from the image's initial alpha.
        tapToStart.DOFade(1, 1.5f).SetEase(Ease.InOutFlash).SetLoops(-1, LoopType.Restart);
    }


    void Update()
    {

    }

    public void loadnextlevel()
    {
        SceneManager.LoadScene((SceneManager.GetActiveScene().buildIndex + 1));
        AdmobInterface.instance.ShowBanner();
    }

    public void PrivacyPolicy()
    {
    }
}
