/*
 * Moves one ring between poles, driven by a shared GameManager timer and clicking flag.
 * OnMouseDrag acts on the parent's first child: it lifts that ring for a short press, and after
 * the timer passes 0.1 it lets the ring follow the pointer. Once a poles script sets move and
 * first, Update flies the ring in two legs, first to the pole's firstPos and then to its slot
 * targetPos. Landing resets the shared timer and clicking flag, plays the Animator for half a
 * second and re-arms a small hop.
 */
using UnityEngine;
using DG.Tweening;

public class MoveObject : MonoBehaviour
{
    public bool move;
    public poles poleScript;
    bool top, bottom;
    public Transform targetPos, orgpos, firstPos, parentPos;
    Animator anim;
    bool last;
    public MeshRenderer meshRenderer;
    /// <summary>
    /// Start fills this from the renderer's first two materials, so the mesh needs at least two.
    /// </summary>
    public Material[] mats = new Material[2];
    bool click = true;
    private float speed = 9;
    public bool first = true;
    bool start = true;

    void Start()
    {
        // The Animator stays off until a landing, when it is enabled and then switched back off by
        // stop half a second later.
        anim = GetComponent<Animator>();
        anim.enabled = false;

        meshRenderer = GetComponent<MeshRenderer>();

        mats[0] = meshRenderer.materials[0];
        mats[1] = meshRenderer.materials[1];
    }
    void Update()
    {
        if (!GameManager.Instance.gameStop)
        {


            // Runs on the first unpaused frame and again after each landing, because landing sets
            // start back to true.
            if (start == true)
            {
                start = false;
                transform.DOMoveY(transform.position.y + 0.1f, 0.5f).SetEase(Ease.OutElastic);
            }

            if (move == true)
            {
                if (first)
                {
                    FindObjectOfType<UIManager>().hand.SetActive(false);

                    transform.SetParent(parentPos);
                    // First leg: the ring is reparented under the pole and moves at 8 units per
                    // second toward firstPos, handing over to the second leg once it is within 0.1
                    // units.
                    transform.position = Vector3.MoveTowards(transform.position, firstPos.position, 8 * Time.deltaTime);
                    if (Vector3.Distance(transform.position, firstPos.position) < 0.1f)
                    {
                        GameManager.Instance.clickSound.enabled = false;
                        first = false;
                        start = false;
                        last = true;

                    }
                }
                else if (last == true)
                {
                    transform.position = Vector3.MoveTowards(transform.position, targetPos.position, speed * Time.deltaTime);
                    // The tighter 0.01 threshold makes the ring settle almost exactly on its slot
                    // before the flags are reset.
                    if (Vector3.Distance(transform.position, targetPos.position) < 0.01f)
                    {

                        GameManager.Instance.clickSound.enabled = true;

                        last = false;
                        move = false;
                        start = true;
                        GameManager.Instance.timer = 0;
                        GameManager.Instance.clicking = false;
                        anim.enabled = true;
                        Invoke("stop", 0.5f);

                    }
                }

            }


        }

    }


    private void OnMouseDown()
    {
        GameManager.Instance.clickSound.enabled = false;
        GameManager.Instance.clickSound.enabled = true;
    }

    void stop()
    {
        anim.enabled = false;
        print(anim.enabled);
    }
    void OnMouseDrag()
    {
        if (!GameManager.Instance.gameStop)
        {
            first = true;
            print("Sibling No is" + transform.GetSiblingIndex());
            Vector3 pos = Input.mousePosition;
            pos = Camera.main.ScreenToWorldPoint(pos);
            pos.z = poleScript.posZ;

            // Height is fixed at moveHeight and depth is the pole's posZ plus the pointer's world
            // y, so vertical pointer motion changes z.
            Vector3 dragPos = new Vector3(pos.x + (poleScript.addX), GameManager.Instance.moveHeight, pos.z + pos.y);

            if (move == false)
            {
                // While the accumulated timer is at most 0.1, drag events only lift the ring and
                // mark it as clicked. After that the ring follows the pointer and clicking is
                // cleared, which lets poles treat the release as a drop.
                if (GameManager.Instance.timer > 0.1f)
                {
                    print("carry" + gameObject.name);

                    transform.parent.GetChild(0).localPosition = dragPos;

                    GameManager.Instance.clicking = false;
                    GameManager.Instance.TurnOffColls();
                }
                else
                {
                    GameManager.Instance.clickedObj = transform.parent.GetChild(0);
                    GameManager.Instance.TurnOnColls();



                    GameManager.Instance.timer += Time.deltaTime;

                    GameManager.Instance.clicking = true;

                    print("mouseDrag");

                    Vector3 liftPos = new Vector3(transform.localPosition.x, GameManager.Instance.moveHeight, transform.localPosition.z);

                    transform.parent.GetChild(0).localPosition = liftPos;
                }
            }


        }

    }



}
