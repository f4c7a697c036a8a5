/*
 * Level button: Init stores the 1-based level number, shows it as the label and disables the
 * button when locked. A click loads build index LevelId + 1, so level 1 loads index 2 and the
 * level scenes must start at that index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// 关卡图标脚本
/// </summary>
public class LevelItem : MonoBehaviour
{
    private int LevelId;
    private Button btn;
    private Text btntxt;
    private void Awake()
    {

        btn = this.GetComponent<Button>();
        btntxt = btn.transform.Find("Text").GetComponent<Text>();
        btn.onClick.AddListener(OnClick);
    }
    private void Update()
    {

    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="id"></param>
    /// <param name="isLock"></param>
    public void Init(int id, bool isLock)
    {
        LevelId = id;
        if (isLock)
        {
            btn.interactable = false;
            btntxt.text = id.ToString();
        }
        else
        {
            btn.interactable = true;
            btntxt.text = id.ToString();
        }
        
    }
    void OnClick()
    {
        //加载当前Id的关卡：就是第几个跳转到相同为某个场景（注意场景索引是否与关卡对应）
        SceneManager.LoadScene(LevelId+1);
    }
}
