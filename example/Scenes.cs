// The host's part that the engine would load from the project: the build list, each scene built in code as
// its scene file would hold it, and the one resource. Art, clips and materials are blank placeholders.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    // each pole's rings from bottom to top, built in that order: poles.Start turns them so that child 0 is the
    // top ring; the table is cycled over the 100 levels
    static readonly string[][][] layouts =
    {
        new[] { new[] { "blue", "blue", "blue", "red" }, new[] { "red", "red", "red" }, new[] { "blue" } },
        new[] { new[] { "green", "green", "green", "green" }, new[] { "red", "blue", "red", "blue" },
            new[] { "blue", "red", "blue", "red" }, new string[0], new string[0] },
    };

    /// <summary>
    /// Runs once, on the first use of Scenes such as Scenes.Boot, so the build list is complete
    /// before Engine.Boot loads index 0: Init is 0, MENU is 1, levels "1" to "100" are 2 to 101,
    /// and LevelSelect is 102.
    /// </summary>
    static Scenes()
    {
        Engine.AddScene("Init", BuildInit);
        Engine.AddScene("MENU", BuildMenu);
        for (int n = 1; n <= 100; n++)
        {
            // A copy for each pass is needed because the lambdas would otherwise share the one
            // loop variable, and each would build level 101 once the loop has ended.
            int level = n;
            Engine.AddScene(n.ToString(), () => BuildLevel(level));
        }
        Engine.AddScene("LevelSelect", BuildLevelSelect);
        // The prefab is built like any object, so Make first lists it in the engine. Resources.Add
        // then takes it and its children out of that list, so no scene load destroys it and
        // GameObject.Find never sees it.
        var button = Make("LevelButton");
        button.AddComponent<Button>();
        Add<Text>("Text", button.transform);
        button.AddComponent<LevelItem>();
        Resources.Add("Prefabs/LevelButton", button);
    }

    // a fresh start of the game on a new device: Init, then BdLianYun.InitSeccen
    public static void Boot() => Engine.Boot();

    static GameObject Make(string name, Transform parent = null)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent);
        return go;
    }

    static T Add<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static Sprite[] Sprites(string name) => new[] { new Sprite { name = name } };

    static void Paint(GameObject go, string colour)
    {
        // The colour is kept only in the material names, and both materials carry the same one.
        go.AddComponent<MeshRenderer>().materials = new[] { new Material { name = colour }, new Material { name = colour } };
    }

    static void BuildInit()
    {
        Add<BdLianYun>("BdLianYun");
        var xmad = Add<Xmad>("Xmad");
        // AdmobInterface gets the Xmad of the same scene through its field. The field is set
        // before Awake, which Engine.Load sends only once the builder returns.
        Add<AdmobInterface>("AdmobInterface").xmad = xmad;
        var audio = Add<AudioManager>("AudioManager");
        audio.audioSource = audio.gameObject.AddComponent<AudioSource>();
        audio.levelComplete = new AudioClip { name = "levelComplete" };
        Add<DKUnityToIOSFunction>("DKUnityToIOSFunction");
    }

    static void BuildMenu()
    {
        Add<Camera>("Main Camera");
        var menu = Add<Menu>("Menu");
        menu.title = Add<Image>("title", menu.transform);
        menu.tapToStart = Add<Image>("tapToStart", menu.transform);
        var bg = Add<BG>("BG");
        bg.mytag = Add<Image>("Image", bg.transform);
        bg.mytag.gameObject.SetActive(false);
        bg.tags = Sprites("tag");
    }

    static void BuildLevel(int level)
    {
        Add<Camera>("Main Camera");
        var manager = Add<GameManager>("GameManager");
        manager.gameObject.AddComponent<AudioSource>();
        manager.finishNo = 4;
        manager.cloneObj = Make("clone");
        Paint(manager.cloneObj, "clone");

        var ui = Add<UIManager>("UIManager");
        ui.LC = Make("LC", ui.transform);
        var complete = ui.LC.AddComponent<LevelComplete>();
        complete.mytag = Add<Image>("tag", ui.LC.transform);
        complete.smileytag = Add<Image>("smiley", ui.LC.transform);
        complete.tags = Sprites("tag");
        complete.smileytags = Sprites("smiley");
        ui.InGame = Make("InGame", ui.transform);
        ui.InGame.AddComponent<InGame>().skipbutton = Make("skip", ui.InGame.transform);
        // InGame starts inactive, so GameObject.Find and FindObjectOfType skip it, and its
        // behaviours get no Start or Update until it is shown.
        ui.InGame.SetActive(false);
        ui.Next = Make("Next", ui.transform);
        ui.PP = Make("PP", ui.transform);
        ui.hand = Make("hand", ui.transform);
        ui.PEff = Add<ParticleSystem>("PEff", ui.transform);

        var gameUI = Add<GameUI>("GameUI");
        gameUI.menu = Make("menu", gameUI.transform);
        gameUI.ingame = ui.InGame;
        gameUI.levelcomplete = ui.LC;
        gameUI.levelfail = Make("levelfail", gameUI.transform);
        var fail = gameUI.levelfail.AddComponent<LevelFail>();
        fail.mytag = Add<Image>("tag", gameUI.levelfail.transform);
        fail.mysmileytag = Add<Image>("smiley", gameUI.levelfail.transform);
        fail.tags = Sprites("tag");
        fail.smileytags = Sprites("smiley");
        gameUI.levelfail.SetActive(false);
        gameUI.levelNum = Add<TextMeshProUGUI>("levelNum", gameUI.transform);

        var canvas = Add<canvasmanager>("canvasmanager");
        canvas.WinPanel = Make("WinPanel", canvas.transform);

        var polesParent = Make("PolesParent").transform;
        // Levels cycle through the two layouts. Level 1 gets layout 0 with three poles, level 2
        // gets layout 1 with five, and level 3 gets layout 0 again, since (3 - 1) % 2 is 0.
        var layout = layouts[(level - 1) % layouts.Length];
        for (int p = 0; p < layout.Length; p++)
        {
            var pole = Make("Pole " + (p + 1), polesParent);
            // Poles stand 1.5 apart along x, so Pole 3 is at 3. Player.Drag turns the gap between
            // two poles into the mouse position.
            pole.transform.localPosition = new Vector3(1.5f * p, 0, 0);
            // The Collider lets Input.SendMouse deliver taps to click; without it, the pole
            // ignores the player.
            pole.AddComponent<Collider>();
            pole.AddComponent<click>();
            // Other code relies on this child order: Body is 0, poles is 1 and Rings is 2.
            // Player.Ring, Player.Drag (which uses child 1 as the trigger) and Show all read them
            // by index.
            Make("Body", pole.transform);
            var script = Add<poles>("poles", pole.transform);
            for (int i = 0; i < script.movePos.Length; i++)
            {
                // Slots rise 0.3 apart from the pole's base, so Pos 3 sits 0.9 up. The array's
                // length comes from poles itself.
                script.movePos[i] = Make("Pos " + i, script.transform).transform;
                script.movePos[i].localPosition = new Vector3(0, 0.3f * i, 0);
            }
            script.firstPos = Make("FirstPos", script.transform).transform;
            script.firstPos.localPosition = new Vector3(0, 2.5f, 0);
            script.parentObj = Make("Rings", pole.transform).transform;
            foreach (var colour in layout[p])
            {
                var ring = Make(colour, script.parentObj);
                // Each ring carries the "ring" tag and a Collider; the Collider is what lets
                // SendMouse reach its MoveObject.
                ring.tag = "ring";
                ring.AddComponent<Collider>();
                ring.AddComponent<MoveObject>();
                ring.AddComponent<Animator>();
                Paint(ring, colour);
            }
        }
    }

    static void BuildLevelSelect()
    {
        var select = Add<LevelSelect>("LevelSelect");
        // Content is its own root, not a child of LevelSelect. Program finds its LevelManager and
        // reads the level buttons from Content's children.
        select.tr = Make("Content").transform;
        select.tr.gameObject.AddComponent<LevelManager>();
        var title = Add<Text>("Title");
        title.text = "SELECT LEVEL";
        title.gameObject.AddComponent<LevelSelect1>();
    }
}
