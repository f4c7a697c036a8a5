/*
 * Reads the highest unlocked level from the PlayerPrefs key "LEVEL - ", defaulting to 1, and
 * initialises each child LevelItem with number i + 1, locking any number above the saved value.
 * For example, a saved 3 unlocks buttons 1–3 and locks the rest.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// 关卡管理：这里加载解锁关卡相关数据
/// </summary>
public class LevelManager : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        //加载存档数据
        LoadLevel();
    }
    private void LoadLevel()
    {
        //取存档Level信息、读取默认从第一关开始
        int LevelId = PlayerPrefs.GetInt("LEVEL - ", 1);
        //层级下标遍历将未解锁的关卡设置为无法点击
        Debug.Log("LevelID:" + LevelId);
        for (int i = 0; i < this.transform.childCount; i++)
        {
            if (i + 1 > LevelId)
            {
                this.transform.GetChild(i).GetComponent<LevelItem>().Init(i + 1, true);
            }
            else
            {
                this.transform.GetChild(i).GetComponent<LevelItem>().Init(i + 1, false);
            }
        }
    }
}
