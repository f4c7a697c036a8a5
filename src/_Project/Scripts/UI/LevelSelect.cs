/*
 * Instantiates the LevelButton prefab from Resources 100 times under tr; the array only sets the
 * count.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelect : MonoBehaviour
{
    private GameObject prefab;
    public Transform tr;
    void Start()
    {
        prefab = (GameObject)Resources.Load("Prefabs/LevelButton");
        int[] LevelInt = new int[100];
        foreach (var i in LevelInt)
        {
            Instantiate(prefab, tr);
        }
    }
}
