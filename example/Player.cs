// The player's part, and the physics' where a ring is carried: taps, drags and the back key, given to the engine.
using UnityEngine;

public static class Player
{
    public static GameObject Pole(int n) => GameObject.Find("Pole " + n);

    // the top ring of pole n
    public static GameObject Ring(int pole) => Pole(pole).transform.GetChild(2).GetChild(0).gameObject;

    public static void Wait(float seconds) => Engine.Run(seconds);

    // a ring or a pole pressed (OnMouseDown, OnMouseDrag) and released in the next frame
    public static void Tap(GameObject target)
    {
        Input.SendMouse(target, "OnMouseDown");
        Input.SendMouse(target, "OnMouseDrag");
        Engine.Frame();
        Input.ReleaseMouse();
        Engine.Frame();
    }

    // a ring held past 0.1 s, carried into a pole's trigger (null: over no pole) and released there
    public static void Drag(GameObject ring, GameObject pole)
    {
        var collider = ring.GetComponent<Collider>();
        var trigger = pole ? pole.transform.GetChild(1).gameObject : null;
        if (pole) Input.mousePosition = new Vector3(pole.transform.position.x - ring.transform.parent.position.x, 0, 0);
        Input.SendMouse(ring, "OnMouseDown");
        for (int i = 0; i < 10; i++)
        {
            Input.SendMouse(ring, "OnMouseDrag");
            Engine.Frame();
        }
        if (trigger) trigger.SendMessage("OnTriggerEnter", collider);
        Input.ReleaseMouse();
        Engine.Frame();
        if (trigger) trigger.SendMessage("OnTriggerExit", collider);
    }

    public static void Back()
    {
        Input.PressKey(KeyCode.Escape);
        Engine.Frame();
    }
}
