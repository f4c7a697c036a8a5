/*
 * Handles clicks on one pole and reports whether its rings are sorted. Each frame it sets allsame,
 * which GameManager.checkWin reads. allsame is true when the pole is empty, or when the number of
 * rings named like the first ring equals GameManager.finishNo. OnMouseDown decides where the
 * selected ring, GameManager.clickedObj, goes: a legal move puts it under this pole and targets
 * the next free slot, and any other case sends it back. Both paths turn off all pole colliders.
 */
using System.Collections.Generic;
using UnityEngine;

public class click : MonoBehaviour
{
    public Transform parent;
    public poles poleScript;
    public bool allsame;
    public int count;
    public List<string> ringNames = new List<string>();
    // Start is called before the first frame update
    void Start()
    {
        // Depends on child order: child 1 carries the poles component and child 2 holds the
        // stacked rings.
        poleScript = transform.GetChild(1).GetComponent<poles>();
        parent = transform.GetChild(2).GetComponent<Transform>();
        print(poleScript.movePos.Length);
       
    }

    // Update is called once per frame
    void Update()
    {
        if (!GameManager.Instance.gameStop)
        {
            if (parent.childCount != 0)
            {
             
            
                allsame = checkMethod();
            }
            else
            {
                allsame = true;
            }
           
        }
      
        
    }

    public bool checkMethod()
    {
        count = 0;
        ringNames.Clear();
        string setName;
        foreach (Transform child in parent)
        {
            ringNames.Add(child.name);
        }

        // Update calls this only when the pole has children, so index 0 exists. With finishNo 3,
        // the names A, B, A give count 2 and false, while A, A, A give true.
        setName = ringNames[0];
        for (int i = 0; i < ringNames.Count; i++)
        {
            if (ringNames[i] == setName)
            {
                count += 1;

            }
        }
        if (count == GameManager.Instance.finishNo)
        {
            return true;
        }
        else
        {
            return false;
        }

    }


    public void moveMethod()
    {

        // The pole's count selects the next slot: below finishNo the ring moves to movePos[count];
        // otherwise the pole is full and the ring is only sent back.
        if (poleScript.count < GameManager.Instance.finishNo)
        {
            MoveObject moveScript = GameManager.Instance.clickedObj.GetComponent<MoveObject>();
            moveScript.transform.SetParent(parent);
            // Making the moved ring child 0 turns it into the top ring that OnMouseDown compares
            // against.
            moveScript.transform.SetAsFirstSibling();
            moveScript.targetPos = poleScript.movePos[poleScript.count];
            moveScript.firstPos = poleScript.firstPos;
            moveScript.parentPos = poleScript.parentObj;
            moveScript.poleScript = poleScript.GetComponent<poles>();
            moveScript.move = true;
            moveScript.first = true;
            GameManager.Instance.TurnOffColls();

        }
        else
        {
            MoveObject moveScript = GameManager.Instance.clickedObj.GetComponent<MoveObject>();
            moveScript.move = true;
            moveScript.first = true;
            moveScript.transform.SetAsFirstSibling();
            GameManager.Instance.TurnOffColls();
        }
    }
    void OnMouseDown()
    {
        if (!GameManager.Instance.gameStop)
        {
            // A ring may land on a non-empty pole only when that pole's top ring has the same
            // name; a ring clicked onto its own pole always goes back.
            if (parent.childCount != 0 && GameManager.Instance.clickedObj.GetComponent<MoveObject>().poleScript != poleScript)
            {
                if (parent.GetChild(0).name == GameManager.Instance.clickedObj.name)
                {
                    moveMethod();
                    print("correct");
                }
                else
                {
                    print("Wrong");
                    MoveObject moveScript = GameManager.Instance.clickedObj.GetComponent<MoveObject>();
                    moveScript.move = true;
                    moveScript.first = true;
                    moveScript.transform.SetAsFirstSibling();
                    GameManager.Instance.TurnOffColls();
                }
            }
            else
            {
                if (GameManager.Instance.clickedObj.GetComponent<MoveObject>().poleScript != poleScript)
                {
                    moveMethod();
                }
                else
                {
                    MoveObject moveScript = GameManager.Instance.clickedObj.GetComponent<MoveObject>();
                    moveScript.move = true;
                    moveScript.first = true;
                    moveScript.transform.SetAsFirstSibling();
                    GameManager.Instance.TurnOffColls();
                }
            }
        }
    }
}
