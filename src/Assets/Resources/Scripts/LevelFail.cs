/*
 * Exposes a static instance and, on Start, gives the fail panel a random tag sprite and a random
 * smiley sprite, each resized to its native size.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFail : MonoBehaviour
{
    public static LevelFail instance;
    public Image mytag;
    public Image mysmileytag;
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

        mysmileytag.sprite = smileytags[Random.Range(0, smileytags.Length)];
        mysmileytag.SetNativeSize();
    }

    // Update is called once per frame
    void Update()
    {

    }
}
