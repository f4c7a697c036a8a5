/*
 * Places rings on a pole and decides whether a dragged ring may join it. Start snaps the existing
 * children onto the movePos slots and wires each MoveObject to this pole. The trigger handlers
 * record the ring over the pole and set move when it may stack here. On mouse release, Update
 * gives that ring the next free slot, or sends the clicked ring back.
 */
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

            // Each existing ring is placed on the slot with its index, given this pole's firstPos,
            // slot and parent, and then made the first sibling.
            parentObj.GetChild(i).position = movePos[i].position;
            MoveObject moveScript = parentObj.GetChild(i).GetComponent<MoveObject>();
            moveScript.poleScript = GetComponent<poles>();
            moveScript.firstPos = firstPos;
            moveScript.targetPos = movePos[i];
            moveScript.parentPos = parentObj;
            parentObj.GetChild(i).SetAsFirstSibling();
            count++;
        }
    }

    void Update()
    {
        if (!GameManager.Instance.gameStop)
        {
            // Refreshed every frame from the child count, so count is also the index of the next
            // free slot: with two rings, a new ring gets movePos[2].
            count = parentObj.childCount;
            if (Input.GetMouseButtonUp(0))
            {

                // A release counts as a drop only once MoveObject has cleared clicking and the
                // pole still has fewer rings than finishNo.
                if (!GameManager.Instance.clicking)
                {
                    if (count < GameManager.Instance.finishNo)
                    {
                        if (move == true)
                        {

                            // Made the first sibling so that MoveObject.OnMouseDrag, which acts on
                            // child 0, picks it next; count was read before reparenting, so it
                            // names the free slot.
                            otherObj.transform.SetParent(parentObj);
                            otherObj.transform.SetAsFirstSibling();

                            MoveObject moveScript = otherObj.GetComponent<MoveObject>();
                            moveScript.targetPos = movePos[count];
                            moveScript.firstPos = firstPos;
                            moveScript.parentPos = parentObj;
                            moveScript.poleScript = GetComponent<poles>();
                            moveScript.move = true;
                            moveScript.first = true;
                        }
                        else
                        {
                            if (GameManager.Instance.clickedObj)
                            {
                                // With no valid target, the clicked ring flies both legs again
                                // toward the firstPos and slot it already holds.
                                MoveObject moveScript = GameManager.Instance.clickedObj.GetComponent<MoveObject>();
                                moveScript.move = true;
                                moveScript.first = true;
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
            // A ring entering its own pole falls through to the end and clears move.
            if (other.GetComponent<MoveObject>().poleScript != GetComponent<poles>()  )
            {
                if (count < GameManager.Instance.finishNo)
                {
                    otherObj = other.transform;

                    if (parentObj.childCount != 0)
                    {
                        // Stacking needs the top ring, child 0, to share the entering ring's name,
                        // and the slot is then passed to CloneObjPosMethod. An empty pole accepts
                        // any ring without that call.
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
