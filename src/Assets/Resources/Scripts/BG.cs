/*
 * Sets up the start screen: a gray camera background, a shown child image with a random tag
 * sprite, and a banner ad. It also provides a button handler that opens the saved level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class BG : MonoBehaviour
{
    public Image mytag;
    public Sprite[] tags;
    void Start()
    {
        Color c = new Color32(51,51,51, 255);
        Camera.main.backgroundColor = c;

        transform.Find("Image").gameObject.SetActive(true);
        mytag.enabled = true;
        mytag.sprite = tags[Random.Range(0, tags.Length)];
        AdmobInterface.instance.ShowBanner();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void Startscne()
    {
        // Loads the build index one above the saved value; with the default of 1, that is index 2.
        SceneManager.LoadScene(PlayerPrefs.GetInt("LEVEL - ", 1) + 1);
        
    }
}
