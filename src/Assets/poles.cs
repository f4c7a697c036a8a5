using UnityEngine;

public class poles : MonoBehaviour
{
    public bool move;
    public Transform parentObj, otherObj;
    public Transform[] movePos = new Transform[4];
    public Transform firstPos;
    public Transform orgPos, orgEndPos;
    public int count;
    public float posZ, addX;
    public LayerMask layerObj;
    void Start()
    {
        for (int i = 0; i < parentObj.childCount; i++)
        {

            parentObj.GetChild(i).position = movePos[i].position;
            MoveObject rrrr = parentObj.GetChild(i).GetComponent<MoveObject>();
            rrrr.poleScript = GetComponent<poles>();
            rrrr.firstPos = firstPos;
            rrrr.targetPos = movePos[i];
            rrrr.parentPos = parentObj;
            parentObj.GetChild(i).SetAsFirstSibling();
            count++;
        }
    }

    void Update()
    {
        if (!GameManager.Instance.gameStop)
        {
            count = parentObj.childCount;
            if (Input.GetMouseButtonUp(0))
            {

                if (!GameManager.Instance.clicking)
                {
                    if (count < GameManager.Instance.finishNo)
                    {
                        if (move == true)
                        {

                            otherObj.transform.SetParent(parentObj);
                            otherObj.transform.SetAsFirstSibling();

                            MoveObject rrFirst = otherObj.GetComponent<MoveObject>();
                            rrFirst.targetPos = movePos[count];
                            rrFirst.firstPos = firstPos;
                            rrFirst.parentPos = parentObj;
                            rrFirst.poleScript = GetComponent<poles>();
                            rrFirst.move = true;
                            rrFirst.first = true;
                        }
                        else
                        {
                            if (GameManager.Instance.clickedObj)
                            {
                                MoveObject rrr = GameManager.Instance.clickedObj.GetComponent<MoveObject>();
                                rrr.move = true;
                                rrr.first = true;
                                otherObj.transform.SetAsFirstSibling();
                            }

                        }
                    }

                }

            }
        }

    }



    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "ring")
        {
            if (other.GetComponent<MoveObject>().poleScript != GetComponent<poles>()  )
            {
                if (count < GameManager.Instance.finishNo)
                {
                    otherObj = other.transform;

                    if (parentObj.childCount != 0)
                    {
                        if (parentObj.GetChild(0).name == otherObj.name)
                        {
                            move = true;
                            GameManager.Instance.CloneObjPosMethod(other.transform, movePos[count]);
                        }                      
                        else
                        {
                            move = false;
                        }
                    }
                    else { 
                        move = true;
                    }
                    return;
                }
                
            }
        }
        otherObj = other.transform;
        move = false;
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "ring")
        {
            move = false;
            GameManager.Instance.cloneObj.SetActive(false);
        }
    }
}
