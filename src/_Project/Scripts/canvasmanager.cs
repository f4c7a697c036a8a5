/*
 * Holds the current scene's build index, capped at 100, and either reloads that scene or loads the
 * next one. NextLevel adds one to the index, so each level's successor must be the next scene in
 * build order. Instance is set by the first Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Canvas管理器，胜利切换场景具体不用多讲
/// </summary>
public class canvasmanager : MonoBehaviour
{
    public static canvasmanager Instance;
    public GameObject WinPanel;
    public int levelNo;
    private void Awake()
    {
        levelNo = SceneManager.GetActiveScene().buildIndex;
        if (levelNo >= 100)
        {
            levelNo = 100;
        }
        if (!Instance)
        {
            Instance = this;
        }
    }
    void Start()
    {
        WinPanel.SetActive(false);
    }

    void Update()
    {

    }

    public void NextLevel()
    {
        levelNo = levelNo + 1;
        SceneManager.LoadScene(levelNo);
    }

    public void RetryLevel()
    {
        SceneManager.LoadScene(levelNo);
    }
}
