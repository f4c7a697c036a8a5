/*
 * Declares a static instance field and a public level value, with an empty Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Startscene : MonoBehaviour
{
    public static Startscene instance;
    public int level;

    void Start()
    {   


    }

}
