using UnityEngine;
using UnityEngine.UI;

public class LevelSelect1 : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // Other languages keep the text set in the scene.
        if (Application.systemLanguage == SystemLanguage.Chinese || Application.systemLanguage == SystemLanguage.ChineseSimplified)
        {
            gameObject.GetComponent<Text>().text = "选择关卡";
        }
    }
}
