/*
 * Prepares the level's UI at Start by hiding the completion, Next and PP objects. It also sets a
 * gray background and can play a particle effect.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;
    public GameObject LC, InGame, Next;
    public GameObject PP,  hand;
    public ParticleSystem PEff;
    void Start()
    {
        LC.SetActive(false);
        Next.SetActive(false);
        PP.SetActive(false);

        Color c = new Color32(51, 51, 51, 255);
        Camera.main.backgroundColor = c;


        GameObject polesParent = GameObject.Find("PolesParent");
        // This needs an object named "PolesParent"; it shrinks its x and y scale by 0.2 and shifts
        // it by (-0.2, 0.1, 0).
        polesParent.transform.localScale += new Vector3(-0.2f,-0.2f ,0);
        polesParent.transform.localPosition += new Vector3(-0.2f , 0.1f , 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

  
    public void peff()
    {
        PEff.Play();
    }

    public void pp()
    {
    }
}
