/*
 * Builds the single level that the UnityEngine code runs, and turns each input line into one
 * frame. Build resets the engine, creates the objects (mostly through Put, Thing, Spinning, Player
 * and Picture) and hands each script its objects through public fields. Attach records each script
 * in scripts in the order it was made. Play reads held keys and button names from a line, invokes
 * those clicks on the recorded scripts, then passes the keys to Engine.Step. Build must run before
 * Play, and running it again starts the level over.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Unity 씬이 하던 일: 오브젝트를 놓고 스크립트를 붙여 필드를 채웁니다.
// 그리고 호스트로서 누른 키와 버튼 클릭을 프레임으로 바꿉니다.
public static class Level
{
    /// <summary>
    /// Every script made through Attach, in attach order, which is the order Play clicks them in.
    /// Engine.Step finds scripts through Engine.objects instead, so a component added without
    /// Attach still gets Start and Update but can never be clicked.
    /// </summary>
    public static List<MonoBehaviour> scripts = new List<MonoBehaviour>();

    public static void Build()
    {
        // Reset must come first. Each new GameObject adds itself to Engine.objects, so without
        // Reset a second Build would leave the old level's objects running beside the new ones.
        // Reset also sets the frame back to 1 and clears held keys and quit.
        Engine.Reset();
        scripts.Clear();

        // 땅과 트램펄린, 1P(WASD)와 2P(방향키)
        Thing("ground", 27.5f, -1, "ddang", 65, 1.2f);
        // The trampoline's collider is a 1 by 1 box at x 4 tagged trpr. The scripts get only its
        // SpriteRenderer, and both players share that one renderer and the same two sprites.
        var trampoline = Thing("trampoline", 4, 0, "trpr").AddComponent<SpriteRenderer>();
        Sprite trprUp = new Sprite("trprUp"), trprDown = new Sprite("trprDown");
        // Both players start at (0, 0), so from the first frame they overlap each other and the 4
        // wide title area.
        var move1P = Attach<Move_1P>(Player("1P", "1P", 0));
        move1P.r2D = move1P.gameObject.GetComponent<Rigidbody2D>();
        move1P.trpr = trampoline;
        move1P.trprUp = trprUp;
        move1P.trprDown = trprDown;
        var move2P = Attach<Move_2P>(Player("2P", "2P", 0));
        move2P.r2D = move2P.gameObject.GetComponent<Rigidbody2D>();
        move2P.trpr = trampoline;
        move2P.trprUp = trprUp;
        move2P.trprDown = trprDown;

        // x를 따라 놓인 것들
        Attach<ExitTitle>(Thing("titleArea", 0, 0, "Untagged", 4, 3)).scene = "Stage1";
        // From the NPC at 8 to gate4 at 52, things sit 4 units apart along x. Each collider is 1
        // wide unless stated, so a 1 wide player touches one while |x - position| < 1.
        var talk = Attach<TalkManager>(Thing("NPC", 8));
        talk.spacebar = new GameObject("spacebar");
        talk.talkWin = new GameObject("talkWin");
        var plate = Attach<button>(Thing("plate", 12));
        plate.idleButton = new GameObject("idleButton");
        plate.press1P = new GameObject("press1P");
        plate.press2P = new GameObject("press2P");
        // plate gets the block's GameObject, not its script. The block has no collider, so it
        // never takes part in trigger messages.
        plate.moveBluck = Attach<moveBlock>(new GameObject("moveBlock")).gameObject;
        // Doors come from Put and have no collider, so players never touch them. Each door sits
        // one unit right of its switch or key.
        Attach<openDoor>(Thing("doorSwitch", 16)).door = Put("door", 17);
        Attach<redKey>(Spinning("redKey", 20)).redDoor = Put("redDoor", 21);
        Attach<greenKey>(Spinning("greenKey", 24)).greenDoor = Put("greenDoor", 25);
        Attach<goldneKey>(Spinning("goldenKey", 28)).goldneDoor = Put("goldenDoor", 29);
        var redEgg = Attach<getRedEgg>(Spinning("redEgg", 32));
        redEgg.text = new GameObject("redText");
        redEgg.redEgg = new GameObject("redEggIcon");
        var greenEgg = Attach<getGreenEgg>(Spinning("greenEgg", 36));
        greenEgg.text = new GameObject("greenText");
        greenEgg.greenEgg = new GameObject("greenEggIcon");
        var goldenEgg = Attach<getGoldenEgg>(Spinning("goldenEgg", 40));
        goldenEgg.text = new GameObject("goldenText");
        goldenEgg.goldneEgg = new GameObject("goldenEggIcon");

        // 스테이지 문과 카메라 넷
        GameObject camera1 = new GameObject("camera1"), camera2 = new GameObject("camera2");
        GameObject camera3 = new GameObject("camera3"), camera4 = new GameObject("camera4");
        // Gates are 1 wide and 3 high at x 44, 48 and 52. Neighbouring gates share a camera
        // object: camera2 goes to both gate2 and gate3, and camera3 to both gate3 and gate4.
        var gate2 = Attach<stage2>(Thing("gate2", 44, 0, "Untagged", 1, 3));
        gate2.stage2Gate = gate2.gameObject.GetComponent<BoxCollider2D>();
        gate2.stage1Camera = camera1;
        gate2.stage2Camera = camera2;
        var gate3 = Attach<stage3>(Thing("gate3", 48, 0, "Untagged", 1, 3));
        gate3.stage3Gate = gate3.gameObject.GetComponent<BoxCollider2D>();
        gate3.stage2Camera = camera2;
        gate3.stage3Camera = camera3;
        var gate4 = Attach<stage4>(Thing("gate4", 52, 0, "Untagged", 1, 3));
        gate4.stage4Gate = gate4.gameObject.GetComponent<BoxCollider2D>();
        gate4.stage3Camera = camera3;
        gate4.stage4Camera = camera4;

        // UI: 키 표시, 설정 창, 일시정지, 메뉴 버튼, 종료
        var colors = Attach<ColorManager>(new GameObject("ColorManager"));
        // Pictures carry an Image and no collider, so key indicators and sound icons change only
        // through scripts.
        colors.gameObject1 = Picture("W").gameObject;
        colors.gameObject2 = Picture("S").gameObject;
        colors.gameObject3 = Picture("A").gameObject;
        colors.gameObject4 = Picture("D").gameObject;
        colors.gameObject5 = Picture("UpArrow").gameObject;
        colors.gameObject6 = Picture("DownArrow").gameObject;
        colors.gameObject7 = Picture("LeftArrow").gameObject;
        colors.gameObject8 = Picture("RightArrow").gameObject;
        var game = Attach<GameManager>(new GameObject("GameManager"));
        game.titleS = "Title";
        game.setWin = new GameObject("setWin");
        game.bgmManager = new GameObject("bgmManager");
        game.sound = Picture("sound");
        game.bgm = Picture("bgm");
        game.onSound = new Sprite("onSound");
        game.offSound = new Sprite("offSound");
        game.onBGM = new Sprite("onBGM");
        game.offBGM = new Sprite("offBGM");
        Attach<Pause>(new GameObject("Pause"));
        var menu = Attach<LoadScene>(new GameObject("LoadScene"));
        menu.scene = "Stage1";
        menu.scene2 = "Tutorial";
        Attach<GameExit>(new GameObject("GameExit"));

        // 튜토리얼: 따로 떨어진 땅과 트램펄린
        Thing("ground-TT", 0, -51, "ddang", 20, 1.2f);
        // The tutorial sits 50 units below the main level, beyond every collider there, so its
        // players touch only their own ground and trampoline. This trampoline gets no
        // SpriteRenderer, and the tutorial scripts get no trampoline fields.
        Thing("trampoline-TT", 4, -50, "trpr");
        var move1PTT = Attach<Move_1PTT>(Player("1P-TT", "1P", -50));
        move1PTT.r2D = move1PTT.gameObject.GetComponent<Rigidbody2D>();
        var move2PTT = Attach<Move_2PTT>(Player("2P-TT", "2P", -50));
        move2PTT.r2D = move2PTT.gameObject.GetComponent<Rigidbody2D>();
    }

    // 한 프레임: 키 이름은 누르고 있는 키, 스크립트의 public 메서드 이름은 그 버튼의 클릭
    public static void Play(string line)
    {
        var held = new List<KeyCode>();
        // Splitting drops repeated spaces, and an empty line gives no words, so an empty line is a
        // frame with nothing held and nothing clicked.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Parsing is case-sensitive against KeyCode's names, so "w" is not a key. Every word
            // is tried both as a key and as a click. A key written twice is harmless because Step
            // puts the keys in a HashSet.
            if (Enum.TryParse(word, out KeyCode key))
            {
                held.Add(key);
            }
            foreach (var script in scripts)
            {
                // Clicks run before Engine.Step, so they act ahead of this frame's Start and
                // Update; a click on the first line reaches a script before its Start.
                // DeclaredOnly keeps inherited members out of the lookup. A matched method must
                // take no parameters, since Invoke passes none, and a name found on several
                // scripts runs on each of them.
                script.GetType().GetMethod(word, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly)?.Invoke(script, null);
            }
        }
        Engine.Step(held);
    }

    /// <summary>
    /// Recording the component in scripts is what lets Play click its public methods.
    /// </summary>
    static T Attach<T>(GameObject thing) where T : MonoBehaviour, new()
    {
        var script = thing.AddComponent<T>();
        scripts.Add(script);
        return script;
    }

    /// <summary>
    /// Places a bare object at (x, y). Having no collider, it never takes part in trigger messages.
    /// </summary>
    static GameObject Put(string name, float x, float y = 0)
    {
        var thing = new GameObject(name);
        thing.transform.position = new Vector3(x, y, 0);
        return thing;
    }

    /// <summary>
    /// Adds a box of width by height centred on the position. The box is not a trigger, so it only
    /// sends and receives trigger messages when paired with a trigger such as a player.
    /// </summary>
    static GameObject Thing(string name, float x, float y = 0, string tag = "Untagged", float width = 1, float height = 1)
    {
        var thing = Put(name, x, y);
        thing.tag = tag;
        thing.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return thing;
    }

    /// <summary>
    /// A 1 by 1 item at y 0 whose rotateItem goes through Attach, so that script is clickable and
    /// sits in scripts before the item's own script.
    /// </summary>
    static GameObject Spinning(string name, float x)
    {
        var thing = Thing(name, x);
        Attach<rotateItem>(thing);
        return thing;
    }

    /// <summary>
    /// The player's collider is made a trigger because the engine only reports pairs where at least
    /// one collider is a trigger. Example: a player at y 0 overlaps the ground at y -1, since |0 -
    /// (-1)| = 1 is below (1 + 1.2) / 2 = 1.1.
    /// </summary>
    static GameObject Player(string name, string tag, float y)
    {
        var player = Thing(name, 0, y, tag);
        player.AddComponent<Rigidbody2D>();
        player.GetComponent<BoxCollider2D>().isTrigger = true;
        return player;
    }

    static Image Picture(string name)
    {
        return new GameObject(name).AddComponent<Image>();
    }
}
