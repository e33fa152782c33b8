/*
 * Drives the example level through Level.Play the way a player would, then checks positions,
 * visibility and the lines the engine writes. xUnit makes a fresh instance per test, and its
 * constructor routes Console output into a StringWriter and rebuilds the level, so each test
 * starts at frame 1 with both players at x 0. Said returns and clears everything written since its
 * last call, so a test calls it before the frames whose output it inspects. The tests expect
 * walking at 0.1 per frame, so n frames of a direction key put a player at x 0.1 n.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// 엔진 대역의 레벨은 하나뿐이라 테스트를 나란히 돌리지 않습니다.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 예제가 만드는 레벨에서 플레이어처럼 키를 누르고 버튼을 눌러 봅니다.
public class JobTests
{
    StringWriter output = new StringWriter();

    public JobTests()
    {
        // The redirect must come before Build so that every line Engine.Say writes lands in
        // output.
        Console.SetOut(output);
        Level.Build();
    }

    void Play(string line, int frames = 1)
    {
        // Each repeat is a full frame. A key named on every repeat stays held, so GetKeyDown is
        // true only on the first of them.
        for (int i = 0; i < frames; i++)
        {
            Level.Play(line);
        }
    }

    // 지난번 이후 엔진 대역이 쓴 줄들
    string Said()
    {
        var text = output.ToString();
        output.GetStringBuilder().Clear();
        return text;
    }

    static GameObject Find(string name)
    {
        // List.Find gives null for a name not in Engine.objects, which is how a destroyed object
        // shows once its frame has ended. Shown and X would then throw.
        return Engine.objects.Find(o => o.name == name);
    }

    static bool Shown(string name)
    {
        return Find(name).activeSelf;
    }

    static float X(string name)
    {
        return Find(name).transform.position.x;
    }

    [Theory]
    [InlineData("1P", "A", "D", "W", "2P")]
    [InlineData("2P", "LeftArrow", "RightArrow", "UpArrow", "1P")]
    public void PlayerWalksAndJumps(string player, string left, string right, string up, string other)
    {
        // Ten frames at 0.1 give x 1.0, and four frames back give 0.6. The other player must stay
        // at 0.
        Play(right, 10);
        Assert.Equal(1.0f, X(player), 3);
        Play(left, 4);
        Assert.Equal(0.6f, X(player), 3);
        Assert.Equal(0.0f, X(other), 3);
        // Clears earlier output so the check below sees only the jump frame.
        Said();
        Play(up);
        Assert.Contains($" {player} force (0, 500)", Said());
    }

    [Fact]
    public void TrampolineBouncesHigherAndShowsItsSprite()
    {
        // Forty frames bring 1P to x 4.0, onto the trampoline at x 4.
        Play("D", 40);
        Assert.Contains(" trampoline sprite trprDown", Said());
        Play("W");
        var bounce = Said();
        Assert.Contains(" 1P force (0, 800)", bounce);
        Assert.DoesNotContain(" 1P force (0, 500)", bounce);
        Assert.Contains(" trampoline sprite trprUp", bounce);
        // Fifteen more frames put 1P at 5.5, off the trampoline because |5.5 - 4| is not below 1,
        // yet the sprite is expected to stay trprUp.
        Play("D", 15);
        Assert.Equal("trprUp", Find("trampoline").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TutorialPlayersWalkAndJumpButNotOnTheTrampoline()
    {
        // Both tutorial players reach x 1.0. The 30 frames after the jump bring them to 4.0, onto
        // trampoline-TT, where W and UpArrow are expected to give no force at all.
        Play("D RightArrow", 10);
        Assert.Equal(1.0f, X("1P-TT"), 3);
        Assert.Equal(1.0f, X("2P-TT"), 3);
        Said();
        Play("W UpArrow");
        var jump = Said();
        Assert.Contains(" 1P-TT force (0, 500)", jump);
        Assert.Contains(" 2P-TT force (0, 500)", jump);
        Play("D RightArrow", 30);
        Said();
        Play("W UpArrow");
        Assert.DoesNotContain("-TT force", Said());
    }

    [Fact]
    public void KeyIndicatorIsGrayOnlyWhileItsKeyIsHeld()
    {
        var keys = new[] { "W", "A", "S", "D", "UpArrow", "DownArrow", "LeftArrow", "RightArrow" };
        foreach (var key in keys)
        {
            // Each key is held alone for one frame, so the key from the previous pass counts as
            // released.
            Play(key);
            foreach (var other in keys)
            {
                Assert.Equal(other == key ? Color.gray : Color.white, Find(other).GetComponent<Image>().color);
            }
        }
        // An empty frame releases RightArrow, the last key held.
        Play("");
        Assert.Equal(Color.white, Find("RightArrow").GetComponent<Image>().color);
    }

    [Fact]
    public void SettingsWindowOpensClosesAndSwitchesBgmAndSound()
    {
        // The empty first frame lets Start run before any key or click. The empty frames between
        // Escapes release the key, so each Escape is a fresh press.
        Play("");
        Assert.False(Shown("setWin"));
        Assert.True(Shown("bgmManager"));
        Play("Escape");
        Assert.True(Shown("setWin"));
        Play("");
        Play("Escape");
        Assert.False(Shown("setWin"));
        Play("");
        Play("Escape");
        Play("offSetWin");
        Assert.False(Shown("setWin"));

        var bgm = Find("bgm").GetComponent<Image>();
        var sound = Find("sound").GetComponent<Image>();
        Assert.Equal("onBGM", bgm.sprite.name);
        Assert.Equal("onSound", sound.sprite.name);
        // Both words are clicks on one line. The asserts expect both settings to switch off, and
        // the same line again to switch them back.
        Play("OnOffBGM OnOffSound");
        Assert.False(Shown("bgmManager"));
        Assert.Equal("offBGM", bgm.sprite.name);
        Assert.Equal("offSound", sound.sprite.name);
        Play("OnOffBGM OnOffSound");
        Assert.True(Shown("bgmManager"));
        Assert.Equal("onBGM", bgm.sprite.name);
        Assert.Equal("onSound", sound.sprite.name);
        Play("ChangeTitle");
        Assert.Contains(" load scene Title", Said());
    }

    [Fact]
    public void PauseStopsWhatMovesUntilEscapeAgain()
    {
        Play("Escape");
        // While paused, 10 frames of D must leave 1P at 0 and the red key's turn unchanged. After
        // the second Escape, 10 frames give exactly 1.0, so nothing carried over from the paused
        // frames.
        var turned = Find("redKey").transform.eulerAngles.y;
        Play("D", 10);
        Assert.Equal(0.0f, X("1P"), 3);
        Assert.Equal(turned, Find("redKey").transform.eulerAngles.y);
        Play("Escape");
        Play("D", 10);
        Assert.Equal(1.0f, X("1P"), 3);
    }

    [Fact]
    public void MenuButtonsLoadTheirScenes()
    {
        Play("SceneChange");
        Assert.Contains(" load scene Stage1", Said());
        Play("SceneChange2");
        Assert.Contains(" load scene Tutorial", Said());
    }

    [Fact]
    public void QuitLogsExitAndEndsTheGame()
    {
        // Main builds the level again and reads these lines itself. gameExit quits on frame 1, so
        // the loop stops before the two D lines and 1P is printed still at (0, 0).
        Console.SetIn(new StringReader("gameExit\nD\nD\n"));
        Program.Main();
        var text = Said();
        Assert.Contains("1 Exit\n", text);
        Assert.Contains("1 quit\n", text);
        Assert.Contains("1P (0, 0) shown", text);
    }

    [Fact]
    public void LeavingTheTitleAreaTogetherLoadsTheScene()
    {
        // The title area is 4 wide, so a 1 wide player leaves it once |x| reaches 2.5, near frame
        // 25. Two parts from the split mean the scene load is written exactly once in 40 frames.
        Play("D RightArrow", 40);
        Assert.Equal(2, Said().Split(" load scene Stage1").Length);
    }

    [Fact]
    public void NpcTalkWindowFollowsSpaceAndClosesWhenLeft()
    {
        // Eighty frames put 1P at x 8.0, on the NPC.
        Play("D", 80);
        Assert.True(Shown("spacebar"));
        Assert.False(Shown("talkWin"));
        Play("Space", 2);
        Assert.True(Shown("talkWin"));
        Assert.False(Shown("spacebar"));
        Play("");
        Assert.False(Shown("talkWin"));
        Assert.True(Shown("spacebar"));
        Play("Space");
        Play("offTalkWin");
        Assert.False(Shown("talkWin"));
        Play("");
        Play("Space");
        // Twenty frames of D take 1P to 10.0, and it leaves the NPC once |x - 8| reaches 1.
        Play("D Space", 20);
        Assert.False(Shown("talkWin"));
        Assert.False(Shown("spacebar"));
    }

    [Fact]
    public void PressurePlateShowsWhoIsOnItAndTheBlockFor1P()
    {
        Play("");
        Assert.True(Shown("idleButton"));
        Assert.False(Shown("moveBlock"));
        // 120 frames put 1P at 12.0 on the plate, and 20 more take it to 14.0, off the plate.
        Play("D", 120);
        Assert.True(Shown("press1P"));
        Assert.False(Shown("idleButton"));
        Assert.True(Shown("moveBlock"));
        Play("D", 20);
        Assert.True(Shown("idleButton"));
        Assert.False(Shown("press1P"));
        Assert.False(Shown("moveBlock"));
    }

    [Fact]
    public void MovingBlockStartsAt80_4And9_72AndSlidesRight()
    {
        Play("");
        // Walks 1P until the block shows, for at most 120 frames.
        for (int i = 0; i < 120 && !Shown("moveBlock"); i++)
        {
            Play("D");
        }
        Play("");
        var position = Find("moveBlock").transform.position;
        Assert.Equal(80.5f, position.x, 3);
        Assert.Equal(9.72f, position.y, 3);
        // Five frames should move the block 0.5, which is 0.1 per frame.
        Play("", 5);
        Assert.Equal(81.0f, X("moveBlock"), 3);
    }

    [Fact]
    public void KeysOpenTheirDoorsFor2P()
    {
        // 280 frames take 2P to x 28, across the keys at 20 and 24 and onto the one at 28.
        Play("RightArrow", 280);
        foreach (var name in new[] { "redKey", "redDoor", "greenKey", "greenDoor", "goldenKey", "goldenDoor" })
        {
            Assert.Null(Find(name));
        }
    }

    [Fact]
    public void EggsShowTheirTextAndIconFor2P()
    {
        var eggs = new[] { "redText", "redEggIcon", "greenText", "greenEggIcon", "goldenText", "goldenEggIcon" };
        Play("");
        Assert.All(eggs, name => Assert.False(Shown(name)));
        // 400 frames take 2P to x 40, across the eggs at 32 and 36 and onto the one at 40.
        Play("RightArrow", 400);
        Assert.All(eggs, name => Assert.True(Shown(name)));
        Assert.All(new[] { "redEgg", "greenEgg", "goldenEgg" }, name => Assert.Null(Find(name)));
    }

    [Fact]
    public void DoorSwitchShowsItsDoorAndIsRemovedBy2P()
    {
        // The door is hidden by hand so the first frame can be seen to show it again.
        Find("door").SetActive(false);
        Play("");
        Assert.True(Shown("door"));
        // 160 frames bring 2P to x 16, the switch.
        Play("RightArrow", 160);
        Assert.Null(Find("doorSwitch"));
    }

    [Fact]
    public void ItemsSpinAbout100DegreesASecond()
    {
        // Fifty frames of 0.02 s are one second, so 100 degrees is 2 degrees per frame.
        Play("", 50);
        Assert.Equal(100.0f, Find("goldenEgg").transform.eulerAngles.y, 2);
    }

    [Fact]
    public void StageGatesSwitchCamerasOnceBothPlayersPass()
    {
        Play("");
        Assert.True(Shown("camera1"));
        Assert.All(new[] { "camera2", "camera3", "camera4" }, name => Assert.False(Shown(name)));
        // 460 frames reach x 46, past gate2, which spans 43.5 to 44.5. Each 40 frames after that
        // pass the next gate, at 48 and then 52.
        Play("D RightArrow", 460);
        Assert.False(Shown("camera1"));
        Assert.True(Shown("camera2"));
        Play("D RightArrow", 40);
        Assert.False(Shown("camera2"));
        Assert.True(Shown("camera3"));
        Play("D RightArrow", 40);
        Assert.False(Shown("camera3"));
        Assert.True(Shown("camera4"));
    }

    [Fact]
    public void SecondJumpOnlyAfterTheGroundIsTouchedAgain()
    {
        Play("W UpArrow");
        Assert.Contains(" 1P force", Said());
        // 물리가 하던 일: 힘을 받아 땅에서 떠오릅니다.
        Find("1P").transform.position = new Vector3(0, 2, 0);
        Find("2P").transform.position = new Vector3(0, 2, 0);
        // At y 2 the ground overlap ends, because |2 - (-1)| = 3 is not below 1.1, so this frame's
        // trigger pass sends an Exit.
        Play("");
        Play("W UpArrow");
        var flying = Said();
        Assert.DoesNotContain(" 1P force", flying);
        Assert.DoesNotContain(" 2P force", flying);
        Find("1P").transform.position = new Vector3(0, 0, 0);
        Find("2P").transform.position = new Vector3(0, 0, 0);
        // Back at y 0 the overlap returns, so a trigger pass sends an Enter before the jump is
        // tried.
        Play("", 2);
        Play("W UpArrow");
        var landed = Said();
        Assert.Contains(" 1P force (0, 500)", landed);
        Assert.Contains(" 2P force (0, 500)", landed);
    }

    [Fact]
    public void KeysEggsAndDoorSwitchIgnore1P()
    {
        // 400 frames of D walk 1P past every key and egg and the door switch.
        Play("D", 400);
        Assert.DoesNotContain("destroyed", Said());
        Assert.False(Shown("redText"));
        Assert.NotNull(Find("goldenKey"));
    }

    [Fact]
    public void TitleAreaAndStageGatesWaitForBothPlayers()
    {
        foreach (var (first, second) in new[] { ("D", "RightArrow"), ("RightArrow", "D") })
        {
            // Each order starts from a fresh level.
            Level.Build();
            // 540 frames take the first player to 54, past the title area and all three gates,
            // while the other player stays at 0.
            Play(first, 540);
            Assert.DoesNotContain("load scene", Said());
            Assert.True(Shown("camera1"));
            // Forty frames take the second player out of the title area. 420 more bring it to 46,
            // and each 40 after that pass the next gate.
            Play(second, 40);
            Assert.Contains(" load scene Stage1", Said());
            Play(second, 420);
            Assert.True(Shown("camera2"));
            Play(second, 40);
            Assert.True(Shown("camera3"));
            Play(second, 40);
            Assert.True(Shown("camera4"));
        }
    }

    [Fact]
    public void Player2OnThePlateMovesNoBlock()
    {
        // 120 frames put 2P at 12, on the plate.
        Play("RightArrow", 120);
        Assert.True(Shown("press2P"));
        Assert.False(Shown("press1P"));
        Assert.False(Shown("moveBlock"));
    }

    [Fact]
    public void MovingBlockTurnsAt82And70()
    {
        // 120 frames put 1P on the plate, and the next 200 track the farthest x the block reaches
        // each way.
        Play("D", 120);
        float most = 0, least = 100;
        for (int i = 0; i < 200; i++)
        {
            Play("");
            most = Math.Max(most, X("moveBlock"));
            least = Math.Min(least, X("moveBlock"));
        }
        Assert.InRange(most, 82.0f, 82.1f);
        Assert.InRange(least, 69.9f, 70.0f);
        // Ending more than 1 above the lowest x seen means the block moved back up after its low
        // point.
        Assert.True(X("moveBlock") > least + 1);
    }

    [Fact]
    public void OffPauseFreesThePausedPlayers()
    {
        // offPause is clicked on its own line while paused; then 10 frames are expected to give x
        // 1.0.
        Play("Escape");
        Play("RightArrow", 10);
        Assert.Equal(0.0f, X("2P"), 3);
        Play("offPause");
        Play("RightArrow", 10);
        Assert.Equal(1.0f, X("2P"), 3);
    }
}
