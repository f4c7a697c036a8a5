/*
 * Keeps one AudioSource alive across scenes and plays the level-complete clip on request; a later
 * copy destroys itself in Awake, so instance stays on the first one.
 */
using UnityEngine;
/// <summary>
/// 简易声音管理器
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;
    public AudioSource audioSource;

    public AudioClip levelComplete;

    private void Awake()
    {
        if (instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            instance = this;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
    }

    public void PlayLevelComplete()
    {
        audioSource.PlayOneShot(levelComplete);
    }

}
