/*
 * Runs one level. It collects a collider for each child of "PolesParent", checks every pole's
 * click.allsame each frame, and shows the win panel 0.7 s after all of them are true. The
 * colliders start disabled and are switched together through TurnOnColls and TurnOffColls, so
 * other scripts control when the poles accept clicks. Instance is set only by the first Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    
    public bool clicking;
    public float timer;
    bool change;
    public GameObject cloneObj;
    Transform poles;
    public Transform clickedObj;
    public List<Collider> clickColls = new List<Collider>();
    public int finishNo;
    public bool gameWin;
    bool stop;
    public bool gameStop;
    public float moveHeight = 2.5f;
    public AudioSource clickSound;
    public UIManager _UI;

    public Camera cam;

    void Awake()
    {
        if (!Instance)
        {
            Instance = this;
        }
        // Requires an AudioSource on this object and disables it here.
        clickSound = GetComponent<AudioSource>();
        clickSound.enabled = false;
        // Also forces a solid white background on the first Camera found.
        cam = FindObjectOfType<Camera>();
        cam.clearFlags = CameraClearFlags.SolidColor;
        cam.backgroundColor = Color.white;

    }
    void Start()
    {
        _UI = FindObjectOfType<UIManager>();
        cloneObj.SetActive(false);
        poles = GameObject.Find("PolesParent").transform;
        foreach (Transform child in poles)
        {
            clickColls.Add(child.GetComponent<Collider>());
        }

        for (int i = 0; i < clickColls.Count; i++)
        {
            clickColls[i].enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // checkWin stops at the first pole that is not sorted; with no poles it returns true.
        gameWin = checkWin();
        if (Input.GetMouseButtonUp(0) && !clicking)
        {
           
            timer = 0;
        }
       

        // stop latches, so winPanel is scheduled only once even though gameWin stays true on every
        // later frame.
        if (gameWin == true && stop == false)
        {
            stop = true;

            Invoke("winPanel", 0.7f);
            print("LevelCompleted");

        }
    }

    void winPanel() {
        if (AudioManager.instance)
        {
            AudioManager.instance.PlayLevelComplete();
        }
        
        // With gameStop set, the click scripts skip their Update and OnMouseDown work.
        gameStop = true;
        _UI.LC.SetActive(true);
        _UI.PEff.Play();
        _UI.Next.SetActive(true);
        _UI.InGame.SetActive(false);
     }

    /// <summary>
    /// 关卡胜利
    /// </summary>
    /// <returns></returns>
    bool checkWin()
    {
        foreach (Transform child in poles)
        {
            if(child.GetComponent<click>().allsame == false)
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// 在目标位置放置透明的克隆方块
    /// </summary>
    /// <param name="ring"></param>
    /// <param name="place"></param>
    public void CloneObjPosMethod(Transform ring, Transform place)
    {
        MeshRenderer cloneRenderer = cloneObj.GetComponent<MeshRenderer>();
        // Both renderers need at least two materials. Color is a struct, so zeroing alpha on these
        // copies leaves the ring's own colors unchanged.
        Color savedColor1 = ring.GetComponent<MeshRenderer>().materials[0].color;
        Color savedColor2 = ring.GetComponent<MeshRenderer>().materials[1].color;
        savedColor1.a = 0;
        savedColor2.a = 0;
        cloneRenderer.materials[0].color = savedColor1;
        cloneRenderer.materials[1].color = savedColor2;
        // The clone sits 0.12 units above the target place.
        cloneObj.transform.position = new Vector3(place.position.x, place.position.y + 0.12f, place.position.z);
        cloneObj.SetActive(true);
    }

    public void TurnOnColls()
    {
        for (int i = 0; i < clickColls.Count; i++)
        {
            clickColls[i].enabled = true;
        }
    }

    public void TurnOffColls()
    {
        for (int i = 0; i < clickColls.Count; i++)
        {
            clickColls[i].enabled = false;
        }
    }
}
